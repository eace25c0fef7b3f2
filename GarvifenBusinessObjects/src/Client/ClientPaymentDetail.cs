using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections;

namespace Garvifen.BusinessObjects.Client
{
    /// <summary>
    /// Payment row for a client's service payment; it also serves as an IClientServiceConvertible,
    /// mapping ServId to ServiceId and AccountNum to PropsStr.
    /// </summary>
    public class ClientPaymentDetail : IClientServiceConvertible
    {
        #region Persistent Properties

        /// <summary>
        /// Id платежа
        /// </summary>
        public long PayId { get; set; }

        /// <summary>
        /// Id предыдущего платежа
        /// </summary>
        public long? ParentPayId { get; set; }

        /// <summary>
        /// Id группы платежей, к которой относится платеж
        /// </summary>
        public long? PaymentBatchId { get; set; }

        /// <summary>
        /// Оплата кошика
        /// </summary>
        public bool? IsKoshik { get; set; }

        /// <summary>
        /// Id of the service being paid; it is returned unchanged through ServiceId.
        /// </summary>
        public int ServId { get; set; }

        /// <summary>
        /// Номер лицевого счета
        /// </summary>
        public string AccountNum { get; set; }

        /// <summary>
        /// Комментарий
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Сумма, внесенная до комиссии
        /// </summary>
        public decimal CashAmount { get; set; }

        /// <summary>
        /// Сумма, фактически внесенная в счет платежа
        /// </summary>
        public decimal? PayAmount { get; set; }

        /// <summary>
        /// Сумма комиссии, которую вносит клиент
        /// </summary>
        public decimal ClientCommAmount { get; set; }

        /// <summary>
        /// Сумма комиссии, которую вносит дилер за клиента
        /// </summary>
        public decimal DealerCommAmount { get; set; }

        /// <summary>
        /// Сумма комиссии, которую оставляет на себе терминальный шлюз
        /// </summary>
        public decimal GatewayCommAmount { get; set; }

        /// <summary>
        /// Id киоска
        /// </summary>
        public int KioskId { get; set; }

        /// <summary>
        /// Дата и время открытия платежа
        /// </summary>
        public DateTime OpenTime { get; set; }

        /// <summary>
        /// Numeric payment status; the values follow the BusinessObjects.StatusCodes enum, and -1
        /// is Unknown.
        /// </summary>
        public int StatusCodeId { get; set; }

        /// <summary>
        /// Date and time when status of the batch was last changed
        /// </summary>
        public DateTime StatusCodeTime { get; set; }

        /// <summary>
        /// Id of the terminal gateway; it is null until a gateway is assigned.
        /// </summary>
        public int? GatewayId { get; set; }

        /// <summary>
        /// Id транхазакции терминального шлюза
        /// </summary>
        public string GarewayTransactionId { get; set; }

        /// <summary>
        /// Дата транхазакции терминального шлюза
        /// </summary>
        public DateTime? GarewayTransactionDate { get; set; }

        /// <summary>
        /// Номер банковского документа
        /// </summary>
        public string BankDocumentNumber { get; set; }

        /// <summary>
        /// Дата банковского документа
        /// </summary>
        public DateTime? BankDocumentDate { get; set; }

        /// <summary>
        /// Дата отправки следующего документа
        /// </summary>
        public DateTime? NextSendDate { get; set; }

        /// <summary>
        /// Tri-state flag: null means the value was never set, which is different from false.
        /// </summary>
        public bool? NeedSendToBank { get; set; }

        public bool? NeedToReconcile { get; set; }

        public decimal? SystemParamId { get; set; }

        /// <summary>
        /// Id подходки
        /// </summary>
        public long? CassId { get; set; }

        public bool? IsPersonalAccountUpdated { get; set; }

        /// <summary>
        /// ID киоска который совершил действия над платежом (напр. Подход)
        /// </summary>
        public string KioskIdAdd { get; set; }

        /// <summary>
        /// Tri-state flag, like the other nullable flags in this class.
        /// </summary>
        public bool? NeedCheckAccount { get; set; }

        public bool? AllowPay { get; set; }

        public decimal? OutCommId { get; set; }

        public DateTime? LocalOpenTime { get; set; }

        public DateTime? LocalOpenDate { get; set; }

        public int? PayMethodId { get; set; }

        public int? NcpId { get; set; }

        public int? PaymentSourceId { get; set; }

        /// <summary>
        /// Хранится сумма комиссии финсистемы по транш-е
        /// </summary>
        public decimal? FinSystemCommAmount { get; set; }

        /// <summary>
        /// Дата проведения платежа, полученная из финсистемы
        /// </summary>
        public DateTime? PaymentSystemDate { get; set; }

        /// <summary>
        /// Уникальный номер платежа в финсистеме
        /// </summary>
        public long? PaymentSystemId { get; set; }

        /// <summary>
        /// Статус транш-и в финсистеме
        /// </summary>
        public int? PaymentSystemStatus { get; set; }

        /// <summary>
        /// Номер мерчанта, необходимый для проверки транш-й
        /// </summary>
        public int? PaymentSystemMerchantId { get; set; }

        #endregion

        /// <summary>
        /// This property and the ones after it are outside the Persistent Properties region.
        /// </summary>
        public long PayDetailId { get; set; }

        /// <summary>
        /// Дата время регистрации платежа в системе. Берется с шлюза
        /// </summary>
        public DateTime RegDate { get; set; }

        /// <summary>
        /// Идентификатор телефона, для которого проведен платеж (не для всех сервисов)
        /// </summary>
        public string TelNumber { get; set; }

        /// <summary>
        /// Лицевой счет. Это может быть келейный или жэковский счет от которого можно перейти к услуге
        /// (если это возможно для этого платежа), например при нажатии на баннер услуги
        /// </summary>
        public string AccNumber { get; set; }

        /// <summary>
        /// Имя сервиса на баннере услуге. Также является внешним счетом, 
        /// по которому операторы системы видят уникальность платежа. Для получения этого поля нужно склеить поля 
        /// KioskId_KioskIdAdd_PayDetailId
        /// </summary>
        public string OfficialName { get; set; }

        public long? ServGroupId { get; set; }

        public string GroupName { get; set; }

        public string ImageUrl { get; set; }

        public bool ProhibitEditingOnMultipleServicesPage { get; set; }

        #region IClientServiceConvertible members

        /// <summary>
        /// Kept out of JSON because it only mirrors ServId, so serializing it would write the same
        /// value twice.
        /// </summary>
        [JsonIgnore]
        public int ServiceId
        {
            get
            {
                return ServId;
            }
        }

        /// <summary>
        /// Фактически введенные параметры для процессинга платежа (количество параметров и их тип должен строго
        /// соответсвовать определению услуги (BusinessObjects.Service.ServiceInfo). Для получения, склеить все
        /// параметры разделенные знаком ';'
        /// </summary>
        [JsonIgnore]
        public string PropsStr
        {
            // Returns AccountNum without changes, so the ';'-joined parameter string must already
            // be stored there.
            get { return this.AccountNum; }
        }

        /// <summary>
        /// For hidden props to be passed to app
        /// </summary>
        [JsonIgnore]
        public string PropsStrHidden
        {
            // Always empty; a payment detail never passes hidden props.
            get { return string.Empty; }
        }

        /// <summary>
        /// Ignored by Json.NET, so variables are lost on a serialize and deserialize round trip.
        /// </summary>
        [JsonIgnore]
        public IList<BusinessObjects.Variable> Variables { get; set; }

        /// <summary>
        /// Unlike Variables, this list is serialized.
        /// </summary>
        public IList<BusinessObjects.Commission> CommissionsOverride { get; set; }

        #endregion
    }
}
