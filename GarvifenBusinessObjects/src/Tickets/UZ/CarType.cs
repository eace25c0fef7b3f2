using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Tickets.UZ
{
	/// <summary>
	/// None is 0 and marks an unset car type; the other values are explicit and serialized.
	/// </summary>
	[DataContract(Name = "CarType", Namespace = "")]
    public enum CarType
    {
		[EnumMember]
		None = 0,
		[EnumMember]
		First = 1,
		[EnumMember]
		Second = 2,
		[EnumMember]
		Third = 3,
		[EnumMember]
		Reserved = 4,
		[EnumMember]
		NonReserved = 5,
		[EnumMember]
		Comfortable = 6,
	}
}
