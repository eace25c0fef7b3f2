using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Payments
{
    /// <summary>
    /// Представляет оплату.
    /// </summary>
    [DataContract(Name = "Payment", Namespace = "")]
    public class Payment : IComparable, IIdentifier<long>
    {
        /// <summary>
        /// The DataContract name and the empty namespace are part of the wire format. Renaming a
        /// field that has no explicit DataMember name changes the serialized element name.
        /// </summary>
        [DataMember]
        private long payId;
        [DataMember]
        private int payMethodId;
        [DataMember]
        private int serviceId;
        /// <summary>
        /// EmitDefaultValue = false leaves out null, zero and empty defaults. A zero amount is
        /// therefore not written and comes back as 0 on read.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private string properties;
        [DataMember(EmitDefaultValue = false)]
        private decimal cashAmount;
        [DataMember(EmitDefaultValue = false)]
        private decimal payAmount;
        [DataMember(EmitDefaultValue = false)]
        private decimal commAmount;
        /// <summary>
        /// Both times are always emitted, even when left at DateTime.MinValue.
        /// </summary>
        [DataMember]
        private DateTime timeOpened;
        [DataMember]
        private DateTime timeClosed;
        [DataMember(EmitDefaultValue = false)]
        private List<BillsInfo> bills;
        [DataMember(EmitDefaultValue = false)]
        private Cassette cassette;
        [DataMember(EmitDefaultValue = false)]
        private long? parentPayId;
        [DataMember(EmitDefaultValue = false)]
        private int? statusCodeId;
        [DataMember(EmitDefaultValue = false)]
        private string payDesc;
        [DataMember(EmitDefaultValue = false)]
        private string sign;
        [DataMember(EmitDefaultValue = false)]
        private string kioskIdAdd;
        [DataMember(EmitDefaultValue = false)]
        private List<PaymentParam> paymentsParams;
        [DataMember(EmitDefaultValue = false)]
        private int? ncpId;
        [DataMember(EmitDefaultValue = false)]
        private int? commId;
        [DataMember(EmitDefaultValue = false)]
        private string utmTags;
        [DataMember(EmitDefaultValue = false)]
        private int? kioskId;

        [DataMember]
        public decimal? DealerCommAmount { get; set; }

        /// <summary>
        /// Defaults to true when a constructor runs.
        /// </summary>
        [DataMember]
        public bool ReceiptPrintingAllowed { get; set; } = true;

        /// <summary>
        /// Инициализирует объект.
        /// </summary>
        public Payment()
        {
            // The collections start empty, not null, so callers can add to them at once.
            bills = new List<BillsInfo>();
            paymentsParams = new List<PaymentParam>();
        }

        /// <summary>
        /// Инициализирует объект.
        /// </summary>
        /// <param name="payId">Уникальный идентификатор оплаты.</param>
        /// <param name="payMethodId">Идентификатор метода оплаты.</param>
        /// <param name="serviceId">Идентификатор сервиса, по которому производится оплата.</param>
        /// <param name="properties">Номер лицевого счета, в который зачисляется сумма оплаты.</param>
        /// <param name="cashAmount">Сумма внесённая клиентом.</param>
        /// <param name="payAmount">Сумма зачисленная на счет.</param>
        /// <param name="commAmount">Сумма зачисленная на параметры платежа комиссии.</param>
        /// <param name="dealerCommAmount">Сумма зачисленная как дилерская комиссия.</param>
        /// <param name="timeOpened">Время начала платежа.</param>
        /// <param name="timeClosed">Время окончания платежа.</param>
        /// <param name="parentPayId">Уникальный идентификатор платежа C2C.</param>
        /// <param name="statusCodeId">Идентификатор статуса оплаты.</param>
        /// <param name="payDesc">Описание оплаты.</param>
        public Payment(long payId, int payMethodId, int serviceId, string properties, decimal cashAmount, decimal payAmount, decimal commAmount, decimal dealerCommAmount, DateTime timeOpened, DateTime timeClosed, long parentPayId, int? statusCodeId, string payDesc)
            : this(payId, payMethodId, serviceId, properties, cashAmount, payAmount, commAmount, dealerCommAmount, timeOpened, timeClosed, null, null, null)
        {
            this.parentPayId = parentPayId;
            this.statusCodeId = statusCodeId;
            this.payDesc = payDesc;
        }

        /// <summary>
        /// Инициализирует объект.
        /// </summary>
        /// <param name="payId">Уникальный идентификатор оплаты.</param>
        /// <param name="payMethodId">Идентификатор метода оплаты.</param>
        /// <param name="serviceId">Идентификатор сервиса, по которому производится оплата.</param>
        /// <param name="properties">Номер лицевого счета, в который зачисляется сумма оплаты.</param>
        /// <param name="cashAmount">Сумма внесённая клиентом.</param>
        /// <param name="payAmount">Сумма зачисленная на счет.</param>
        /// <param name="commAmount">Сумма зачисленная на параметры платежа комиссии.</param>
        /// <param name="dealerCommAmount">Сумма зачисленная как дилерская комиссия.</param>
        /// <param name="timeOpened">Время начала платежа.</param>
        /// <param name="timeClosed">Время окончания платежа.</param>
        /// <param name="extNcpId">Id мерчанта на эквайере</param>
        public Payment(long payId, int payMethodId, int serviceId, string properties, decimal cashAmount, decimal payAmount, decimal commAmount, decimal dealerCommAmount , DateTime timeOpened, DateTime timeClosed, string extNcpId = null, long? PaymentParrentId = default, string serviceName = null)
        {
            // The main constructor. Its bills and params lists start empty, and it sets no status.
            this.payId = payId;
            this.payMethodId = payMethodId;
            this.serviceId = serviceId;
            this.properties = properties;

            this.cashAmount = cashAmount;
            this.payAmount = payAmount;
            this.commAmount = commAmount;

            this.timeOpened = timeOpened;
            this.timeClosed = timeClosed;

            this.bills = new List<BillsInfo>();
            this.paymentsParams = new List<PaymentParam>();

            // The parent id is taken from the parameter; the description is always reset to null here.
            this.parentPayId = PaymentParrentId;
            this.payDesc = null;

            // extNcpId and extNcpDate have no DataMember attribute, so they are not serialized.
            this.extNcpId = extNcpId;

            // The dealer commission is stored through its property and is always emitted, even
            // when it is 0.
            DealerCommAmount = dealerCommAmount;
            _serviceName = serviceName;
        }

        /// <summary>
        /// Возвращает строковое представление объекта.
        /// </summary>
        /// <returns>System.String.</returns>
        public override string ToString()
        {
            // The text form is the payment id alone, for example "1024".
            return payId.ToString();
        }

        #region IComparable Members

        /// <summary>
        /// Orders payments by PayID. Any other type, including null, throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is Payment)
            {
                Payment target = obj as Payment;
                return PayID.CompareTo(target.PayID);
            }
            else
                throw new ArgumentException("Object is not a Payment");
        }

        #endregion

        /// <summary>
        /// Identity is PayID only. Two payments with the same id are equal even if their amounts or
        /// status differ.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            Payment other = obj as Payment;

            if (other == null)
                return false;

            return PayID == other.PayID;
        }

        /// <summary>
        /// Casts the long id to int. Ids beyond the int range fold, but equal ids still give equal
        /// hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)PayID;
        }

        /// <summary>
        /// Уникальный идентификатор оплаты.
        /// </summary>
        /// <value>The PayID.</value>
        public long PayID
        {
            get { return payId; }
            set { payId = value; }
        }

        /// <summary>
        /// Идентификатор метода оплаты.
        /// </summary>
        /// <value>The PayMethodID.</value>
        public int PayMethodID
        {
            get { return payMethodId; }
            set { payMethodId = value; }
        }

        /// <summary>
        /// Идентификатор сервиса, по которому производится оплата.
        /// </summary>
        public int ServiceID
        {
            get { return serviceId; }
            set { serviceId = value; }
        }

        /// <summary>
        /// Номер лицевого счета, в который зачисляется сумма оплаты.
        /// </summary>
        public string Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        /// <summary>
        /// Сумма внесённая клиентом.
        /// </summary>
        public decimal CashAmount
        {
            get { return cashAmount; }
            set { cashAmount = value; }
        }

        /// <summary>
        /// Сумма зачисленная на счет.
        /// </summary>
        public decimal PayAmount
        {
            get { return payAmount; }
            set { payAmount = value; }
        }

        /// <summary>
        /// Сумма зачисленная на параметры платежа комиссии.
        /// </summary>
        public decimal CommAmount
        {
            get { return commAmount; }
            set { commAmount = value; }
        }

        /// <summary>
        /// Время начала платежа.
        /// </summary>
        public DateTime TimeOpened
        {
            get { return timeOpened; }
            set { timeOpened = value; }
        }

        /// <summary>
        /// Время окончания платежа.
        /// </summary>
        public DateTime TimeClosed
        {
            get { return timeClosed; }
            set { timeClosed = value; }
        }

        /// <summary>
        /// Список счетов, отправленных эсквайеру.
        /// </summary>
        public List<BillsInfo> Bills
        {
            // The setter can replace the list with null. Callers should not assume it is non-null.
            get { return bills; }
            set { bills = value; }
        }

        public Garvifen.BusinessObjects.Cassette Cassette
        {
            get { return cassette; }
            set { cassette = value; }
        }

        /// <summary>
        /// Null means the payment has no parent.
        /// </summary>
        public long? ParentPayID
        {
            get { return parentPayId; }
            set { parentPayId = value; }
        }

        public int? StatusCodeId
        {
            get { return statusCodeId; }
            set { statusCodeId = value; }
        }

        public string PayDesc
        {
            get { return payDesc; }
            set { payDesc = value; }
        }

        /// <summary>
        /// Serialized as a plain string and omitted when null.
        /// </summary>
        public string Sign
        {
            get { return sign; }
            set { sign = value; }
        }

        public string KioskIdAdd
        {
            get { return kioskIdAdd; }
            set { kioskIdAdd = value; }
        }

        public List<PaymentParam> Params
        {
            get { return paymentsParams; }
            set { paymentsParams = value; }
        }

        /// <summary>
        /// Gets/Sets NcpId
        /// </summary>
        public int? NcpId
        {
            get { return ncpId; }
            set { ncpId = value; }
        }

        /// <summary>
        /// Gets/Sets CommId
        /// </summary>
        public int? CommId
        {
            get { return commId; }
            set { commId = value; }
        }

        /// <summary>
        /// Gets/Sets UtmTags
        /// </summary>
        public string UtmTags
        {
            get { return utmTags; }
            set { utmTags = value; }
        }

        /// <summary>
        /// Клиент, на котором было произведено снятие.
        /// </summary>
        public int? KioskId
        {
            get { return kioskId; }
            set { kioskId = value; }
        }

        /// <summary>
        /// Gets/sets source of payment: e.g.: web, widget, atm, casir, dealer
        /// </summary>
        [DataMember]
        public PaymentSource PaymentSource { get; set; }

        /// <summary>
        /// Gets/sets filename of payment confirmation receipt
        /// </summary>
        [DataMember]
        public string Receipt { get; set; }

        /// <summary>
        /// Gets/Sets psp order id
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public long? PaymentSystemId { get; set; }

        private string extNcpId;

        private DateTime? extNcpDate;

        /// <summary>
        /// Identifier for IIdentifier. It is the same value as PayID.
        /// </summary>
        public long Id => PayID;
        /// <summary>
        /// Gets/Sets Номер карты клиента 
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string NFCCardNumber { get; set; }
        /// <summary>
        /// Gets/Sets телефон клиента если платеж производился через Финансового мониторинга
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string FinTelNumber { get; set; }
        /// <summary>
        /// Gets/Sets code - otp code , which was inputted by client on kiosk 
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string OtpCode { get; set; }
        /// <summary>
        /// Gets/Sets дата подтверждения
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime? ConfirmDate { get; set; }
        /// <summary>
        /// Gets/Sets OTP code generated date
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime? OtpGenerateDate { get; set; }
        /// <summary>
        /// Gets/Sets метод подтверждения Bank or Otp
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public int? ConfirmMethod { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public bool? NeedEnterEmail { get; set; }
        /// <summary>
        /// Разрешить ли редактирование сумм при оплате.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool? AllowEditSum { get; set; }

        #region
        /// <summary>
        /// Gets or sets extNcpId
        /// </summary>
        public string ExtNcpId { get => extNcpId; set => extNcpId = value; }
        /// <summary>
        /// Not serialized. It is lost when the payment crosses a DataContract boundary.
        /// </summary>
        public DateTime? ExtNcpDate { get => extNcpDate; set => extNcpDate = value; }

        /// <summary>
        /// Флаг фиксирующий факт того, что оплата прошла по фрод операции. Для решения по задаче BO-5682
        /// </summary>
        public bool IsFraud { get; set; }

        /// <summary>
        /// Always emitted, as nil when null. This differs from PaymentSource, which is an enum.
        /// </summary>
        [DataMember]
        public int? PaySource { get; set; }

        /// <summary>
        /// Gets/Sets PaymentBatchId
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public long? PaymentBatchId { get; set; }
        /// <summary>
        /// Gets/Sets PaymentBatchDataId
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public long? PaymentBatchDataId { get; set; }

        /// <summary>
        /// Флаг о том что оплата была выполнена по реквизитам, которые уже оплачивались
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool? IsPaidBefore { get; set; }

        /// <summary>
        /// Id последней оплаты клиента на данный сервис
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public long? LastPayId { get; set; }

        /// <summary>
        /// Тип метода оплаты (1 - Наличные, 2 - Онлайн)
        /// </summary>
        public int PayMethodTypeId { get; set; }
        #endregion
        #region
        /// <summary>
        /// Serialized from the private field. The property name is spelled ServiceNane, and callers
        /// use that spelling.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private string _serviceName;

        public string ServiceNane
        {
            get => _serviceName;
            set => _serviceName = value;
        }
        #endregion

        /// <summary>
        /// Разрешить ли возврат средств по платежу (при наличии)
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool AllowRefund { get; set; }
    }
}
