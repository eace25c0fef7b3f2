using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects {
	/// <summary>
	/// Serialized by member name with an empty namespace, so renaming a member breaks peers that
	/// still use the old name.
	/// </summary>
	[DataContract(Name = "VariableType", Namespace = "")]
	public enum VariableType { 
		
		/// <summary>
		/// Temporary is 0, so a variable whose type is never set is treated as temporary.
		/// </summary>
		[EnumMember] 
		Temporary = 0,
		
		[EnumMember] 
		UserInput = 1,
		
		[EnumMember] 
		Payment = 2,
		
		[EnumMember] 
		PaymentParam = 3,
		
		[EnumMember] 
		ValidateOnly = 4,
		
		[EnumMember] 
		DisplayOnly = 5
	}
}
