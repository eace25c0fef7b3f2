using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Garvifen.BusinessObjects.Payments;

namespace Garvifen.BusinessObjects.Templates
{
    /// <summary>
    /// Шаблон платежа
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    [DataContract(Name = "PaymentTemplate", Namespace = "")]
    public class PaymentTemplate
    {
        /// <summary>
        /// Uid шаблона
        /// </summary>
        [JsonProperty("i")]
        [DataMember]
        private int _id;

        /// <summary>
        /// Наименование шаблона
        /// </summary>
        [JsonProperty("n")]
        [DataMember(EmitDefaultValue = false)]
        private string _templateName;

        /// <summary>
        /// Имя плательщика
        /// </summary>
        [JsonProperty("pn")]
        [DataMember(EmitDefaultValue = false)]
        private string _payerName;

        /// <summary>
        /// Имя получателя
        /// </summary>
        [JsonProperty("rn")]
        [DataMember(EmitDefaultValue = false)]
        private string _recipientName;

        /// <summary>
        /// ОКПО получателя
        /// </summary>
        [JsonProperty("ro")]
        [DataMember(EmitDefaultValue = false)]
        private string _recipientOkpo;

        /// <summary>
        /// МФО банка получателя
        /// </summary>
        [JsonProperty("bm")]
        [DataMember(EmitDefaultValue = false)]
        private string _bankMfo;

        /// <summary>
        /// Номер счета получателя
        /// </summary>
        [JsonProperty("an")]
        [DataMember(EmitDefaultValue = false)]
        private string _accountNumber;

        /// <summary>
        /// Назначение платежа
        /// </summary>
        [JsonProperty("td")]
        [DataMember(EmitDefaultValue = false)]
        private string _tranDest;

        /// <summary>
        /// Параметры шаблона
        /// </summary>
        [JsonProperty("tp")]
        [DataMember(EmitDefaultValue = false)]
        private List<PaymentTemplateParams> _templateParams = new List<PaymentTemplateParams>();

        /// <summary>
        /// Ключ поиска оплаты
        /// </summary>
        [JsonProperty("sk")]
        [DataMember(EmitDefaultValue = false)]
        private string _searchKeys;

        /// <summary>
        /// Решер оплаты
        /// </summary>
        [JsonProperty("si")]
        [DataMember(EmitDefaultValue = true)]
        private int? _serviceId;

        /// <summary>
        /// Формула суммы платежа
        /// </summary>
        [JsonProperty("af")]
        [DataMember(EmitDefaultValue = true)]
        private string _amountFormula;

        /// <summary>
        /// Инн плательщика
        /// </summary>
        [DataMember]
        public string PayerInn { get; set; }

        /// <summary>
        /// Данные из переменных
        /// </summary>
        [JsonProperty("vd")]
        [DataMember(EmitDefaultValue = false)]
        private Dictionary<string, string> variablesData = new Dictionary<string, string>();

        /// <summary>
        /// Данные из переменных
        /// </summary>
        public Dictionary<string, string> VariablesData
        {
            // Returns the live dictionary, so callers mutate the template's own data. A setter
            // given null leaves it null.
            get
            {
                return variablesData;
            }
            // Replaces the field that is serialized as "vd" directly.
            set { variablesData = value; }
        }

        /// <summary>
        /// Признак предопределенного шаблона
        /// </summary>
        [JsonProperty("ip")]
        [DataMember(EmitDefaultValue = true)]
        public bool IsPredefined { get; set; }

        /// <summary>
        /// Переопределенное ToString()
        /// </summary>
        public override string ToString()
        {
            // Returns null when no name is set.
            return _templateName;
        }

        /// <summary>
        /// Hashes only Id, so a template whose Id changes after being placed in a hash set or used
        /// as a dictionary key can no longer be found there.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// Id, TemplateName and the other public properties carry no attributes. With OptIn,
        /// Json.NET writes only the private fields with short names, and the properties just wrap
        /// them.
        /// </summary>
        public int Id
        {
            get
            {
                // The id field is always emitted, so 0 appears on the wire rather than being
                // omitted.
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string TemplateName
        {
            get
            {
                return _templateName;
            }
            set
            {
                _templateName = value;
            }
        }

        /// <summary>
        /// Name and TemplateName read and write the same field, so setting one changes the other.
        /// </summary>
        public string Name
        {
            get
            {
                return _templateName;
            }
            set
            {
                _templateName = value;
            }
        }

        public string PayerName
        {
            get
            {
                return _payerName;
            }
            set
            {
                _payerName = value;
            }
        }

        public string RecipientName
        {
            get
            {
                return _recipientName;
            }
            set
            {
                _recipientName = value;
            }
        }

        public string RecipientOkpo
        {
            get
            {
                return _recipientOkpo;
            }
            set
            {
                _recipientOkpo = value;
            }
        }

        public string BankMfo
        {
            get
            {
                return _bankMfo;
            }
            set
            {
                _bankMfo = value;
            }
        }

        public string AccountNumber
        {
            get
            {
                return _accountNumber;
            }
            set
            {
                _accountNumber = value;
            }
        }

        public string TranDest
        {
            get
            {
                return _tranDest;
            }
            set
            {
                _tranDest = value;
            }
        }

        /// <summary>
        /// The field initializer supplies an empty list for new objects and for Json.NET.
        /// DataContractSerializer skips initializers, so after deserializing from a contract
        /// without "tp" this is null.
        /// </summary>
        public List<PaymentTemplateParams> TemplateParams
        {
            get
            {
                return _templateParams;
            }
            set
            {
                _templateParams = value;
            }
        }

        public string SearchKeys
        {
            get
            {
                return _searchKeys;
            }
            set
            {
                _searchKeys = value;
            }
        }

        /// <summary>
        /// The serviceId field is declared with EmitDefaultValue = true, so a null ServiceId is
        /// still written out explicitly. The same holds for an empty AmountFormula.
        /// </summary>
        public int? ServiceId
        {
            get
            {
                return _serviceId;
            }
            set
            {
                _serviceId = value;
            }
        }

        public string AmountFormula
        {
            get
            {
                return _amountFormula;
            }
            set
            {
                _amountFormula = value;
            }
        }
    }
}
