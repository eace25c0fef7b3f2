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
		DisplayOnly = 5,

		/// <summary>
		/// Kinds the client services give the variables they copy and filter by.
		/// </summary>
		[EnumMember]
		OldVar = 6,

		[EnumMember]
		String = 7,

		[EnumMember]
		Int = 8,

		[EnumMember]
		Long = 9,

		// The name the client services use for the user's input.
		User = UserInput
	}
}
