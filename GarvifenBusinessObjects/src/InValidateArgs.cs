using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;


namespace Garvifen.BusinessObjects
{
    [DataContract]
    public class InValidateArgs
    {
        [DataMember]
        private long payId;
        [DataMember]
        private int serviceId; 
        [DataMember]
        private int? payMethodId;
        /// <summary>
        /// Unset nullable amounts are left out of the serialized message instead of being sent as
        /// null.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private decimal? cashAmount;
        [DataMember(EmitDefaultValue = false)]
        private decimal? payAmount;
        [DataMember(EmitDefaultValue = false)]
        private decimal? commAmount;

        /// <summary>
        /// Read only by the Props getter as a fallback source; no setter writes it.
        /// </summary>
        [Obsolete("Remove this field after 3.1.2.28 version")]
        [DataMember(EmitDefaultValue = false)]
        private StringDictionary props = null;

        [DataMember(EmitDefaultValue = false)]
        private string requestType;

        [DataMember(EmitDefaultValue = false)]
        private string currentLanguage;

        [DataMember(EmitDefaultValue = false)]
        private Dictionary<string, string> properties = null;

        [DataMember(EmitDefaultValue = false)]
        private Utm utm;

        [DataMember(EmitDefaultValue = false)]
        private long? _parentPayId;

        [DataMember(EmitDefaultValue = false)]
        private Decimal? maxPossibleCash;

        [DataMember(EmitDefaultValue = false)]
        private decimal? depositedAmount;

        [DataMember(EmitDefaultValue = false)]
        private decimal? changeBanknote;

        [DataMember(EmitDefaultValue = false)]
        private List<PaidService> paidServices; 

        /// <summary>
        /// payMethodId defaults to 1 and requestType to "ValidateAccount"; props is stored as
        /// given, and the Props getter replaces it when it is null or empty.
        /// </summary>
        public InValidateArgs(long payId, int serviceId, Dictionary<string, string> props, string requestType = "ValidateAccount", string currentLanguage = "uk-UA"
                              , int payMethodId = (int)Payments.PaymentMethod.Cash, Utm utm = null, string operationId = null, long? parentPayId = null, int? validationTimeout = null)
        {
            this.payId = payId;
            this.serviceId = serviceId;
            this.requestType = requestType;
            this.currentLanguage = currentLanguage;
            this.payMethodId = payMethodId;
            this.properties = props;
            this.utm = utm;
            this.OperationId = operationId;
            this.ParentPayID = parentPayId;
            this.Timeout = validationTimeout;
        }

        public long PayID
        {
            get { return payId; }
            set { payId = value; }
        }

        public int ServiceID
        {
            get { return serviceId; }
            set { serviceId = value; }
        }

        public int? PayMethodId
        {
            get { return payMethodId; }
            set { payMethodId = value; }
        }
      
        public Dictionary<string, string> Props
        {
            get
            {
                // An empty or missing dictionary is rebuilt from the legacy StringDictionary, so
                // data sent by senders that only fill that older member still reaches callers.
                if (this.properties == null || this.properties.Count == 0)
                {
                    this.properties = new Dictionary<string, string>();
                    if (this.props != null)
                        foreach (DictionaryEntry de in this.props)
                        {
                            // ToString throws if a legacy value is null; a duplicate key after
                            // conversion makes Add throw.
                            this.properties.Add(de.Key.ToString(), de.Value.ToString());
                        }
                }
                // Never returns null: with no data in either member, an empty dictionary is
                // created and kept.
                return this.properties;
            }
            set { properties = value; }
        }

        public decimal? CashAmount
        {
            get { return cashAmount; }
            set { cashAmount = value; }
        }
        public decimal? PayAmount
        {
            get { return payAmount; }
            set { payAmount = value; }
        }
        public string CurrentLanguage
        {
            get { return currentLanguage; }
            set { this.currentLanguage = value; }
        }

        public string RequestType
        {
            get
            {
                return this.requestType;
            }
            set
            {
                this.requestType = value;
            }
        }

        public string PropsStr{
            get
            {
                // Keys are sorted so the same properties always give the same string, e.g. {b=2,
                // a=1} gives "a=1;b=2;".
                return this.Props.OrderBy(x => x.Key).Aggregate(string.Empty, (current, de) => current + (de.Key + "=" + de.Value + ";"));
            }
        }

        public Utm UtmTag
        {
            get { return utm; }
            set { utm = value; }
        }

        /// <summary>
        /// Not marked as a DataMember, so it is not serialized with the contract; the same applies
        /// to Timeout and PayMethodType.
        /// </summary>
        public string OperationId { get; set; }

        public long? ParentPayID
        {
            get { return _parentPayId; }
            set { _parentPayId = value; }
        }

        public Decimal? MaxPossibleCash
        {
            get { return maxPossibleCash; }
            set { maxPossibleCash = value; }
        }

        public decimal? DepositedAmount
        {
            get { return depositedAmount; }
            set { depositedAmount = value; }
        }

        public decimal? ChangeBanknote
        {
            get { return changeBanknote; }
            set { changeBanknote = value; }
        }

        public int? Timeout { get; set; }

        public List<PaidService> PaidServices
        {
            get { return paidServices; }
            set { paidServices = value; }
        }
        
        public int PayMethodType { get; set; }
    }
}
