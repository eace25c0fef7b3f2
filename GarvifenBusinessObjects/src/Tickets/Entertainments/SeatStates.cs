using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Tickets.Entertainments
{
	/// <summary>
	/// Avail is 0 and the other states start at 100, so the two groups are kept apart by number.
	/// </summary>
	[DataContract(Name = "SeatStates", Namespace = "")]
	public enum SeatStates
	{
		[EnumMember]
		Avail = 0,
		[EnumMember]
		Unavail = 100,
		[EnumMember]
		Selected = 101,
		[EnumMember]
		Progress = 102,
		[EnumMember]
		Mouseover = 103
	}
}
