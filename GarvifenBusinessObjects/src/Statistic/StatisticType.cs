using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Statistic
{
	/// <summary>
	/// Класс типа статистики
	/// </summary>
	[DataContract(Name = "StatisticType", Namespace = "")]
	public class StatisticType
	{
		#region свойства
		/// <summary>
		/// Идентификатор типа статистики.
		/// </summary>
		[DataMember]
		public int StatisticTypeID { get; set; }


		/// <summary>
		/// Идентификатор автора статистики.
		/// </summary>
		[DataMember]
		public int StatisticAuthorID { get; set; }


		/// <summary>
		/// Нужно ли объединять статистику на объекте.
		/// </summary>
		[DataMember]
		public bool GroupByObjectID { get; set; }


		/// <summary>
		/// Тип периода объединения статистики.
		/// </summary>
		[DataMember]
		public int GroupPeriodType { get; set; }


		/// <summary>
		/// Частота отправки статистики.
		/// </summary>
		[DataMember]
		public int SendingFrequency { get; set; }
		#endregion
	}
}
