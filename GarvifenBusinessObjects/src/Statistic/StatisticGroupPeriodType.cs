using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Statistic
{
	/// <summary>
	/// Values start at 1, so a default of 0 is not a valid period when serialized.
	/// </summary>
	[DataContract(Name = "StatisticGroupPeriodType", Namespace = "")]
	public enum StatisticGroupPeriodType
	{
		[EnumMember]
		Day = 1,

		[EnumMember]
		Hour = 2,

		[EnumMember]
		Minute = 3,

		[EnumMember]
		Week = 4,

		[EnumMember]
		Month = 5,
	}
}
