using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.NonCashPayments
{
	/// <summary>
	/// Представляет объект, содержащий входные параметры для подтверждения платежа.
	/// </summary>
	[DataContract(Name = "InConfirmNcpArgs", Namespace = "")]
	public class InConfirmNcpArgs
	{
		/// <summary>
		/// Идентификатор мерчанта.
		/// </summary>
		[DataMember]
		public int? NcpId { get; set; }

		/// <summary>
		/// The SMS code entered by the client. It is sent as plain text in the contract.
		/// </summary>
		[DataMember]
		public string SmsCode { get; set; }

		/// <summary>
		/// Внешний идентификатор мерчанта.
		/// </summary>
		[DataMember]
		public string ExtNcpId { get; set; }

        /// <summary>
        /// Внешний идентификатор заказа.
        /// </summary>
		[DataMember]
        public string ExtOrderId { get; set; }

        /// <summary>
        /// Номер карты.
        /// </summary>
        [DataMember]
	    public string Pan { get; set; }

        /// <summary>
        /// Информация о платежном требовании по карте.
        /// </summary>
        [DataMember]
        public string DataResult { get; set; }

        /// <summary>
        /// Идентификатор выплаты на карту (при наличии)
        /// </summary>
        [DataMember]
        public long PayoutId { get; set; }
    }
}
