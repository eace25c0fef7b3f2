using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;

namespace Garvifen.BusinessObjects.Service
{
    /// <summary>
    /// Catalogue entry for one payable service, serialized both as a data contract through its
    /// private fields and as XML through its public properties. Equality and hashing use the
    /// service id, while sorting uses the name.
    /// </summary>
    [Serializable]
    [DataContract(Name = "Service", Namespace = "")]
    public class Service : IComparable
    {
        #region Data members

        [DataMember]
        private int serviceId;

        [DataMember]
        private int? parentButtonId;

        [DataMember]
        private string serviceName;

        [DataMember]
        private string serviceDescr;

        [DataMember]
        private Currency currency;

        [DataMember]
        private decimal? payMin;

        [DataMember]
        private decimal? payMax;

        [DataMember]
        private decimal? _maxNonIdentifiedSum;

        [DataMember]
        private string checkTepmlate;

        [DataMember]
        private bool onlineValidation;

        [DataMember]
        private int? firstBill;

        [DataMember]
        private bool activated;

        [DataMember]
        private bool? notUse;

        [DataMember]
        private int? groupPriority;

        [DataMember]
        private int? mainPriority;

        [DataMember]
        private int? newPriority;

        [DataMember]
        private Position? position;

        [DataMember]
        private ServicesGroup group;

        [DataMember]
        private List<ServicesGroup> groups;

        [DataMember]
        private Provider provider;

        [DataMember]
        private ServicePage servicePage;

        [DataMember]
        private int? servicePageId;

        [DataMember]
        private List<ServicePageLangParam> language;

        [DataMember]
        private List<ServiceParams> servParams;

        [DataMember]
        private string searchKeys;
        
        [DataMember]
        private string problemCheckTepmlate;

        [DataMember]
        private bool? integrityData;

        [DataMember]
        private int? importance;


        [DataMember] 
        private string minDispVersion;

        [DataMember]
        public string MaxDispVersion { get; set; }

        [DataMember]
        private string officialName;

        /// <summary>
        /// This field has no DataMember, so after data-contract deserialization it is false, not
        /// true, because field initializers do not run.
        /// </summary>
        private bool _useMaxNonIdentifiedSum = true;

        [DataMember]
        private ServiceCategory serviceCategory;

        #endregion

        #region Constructors

        public Service()
        {
        }

        public Service(int serviceId, bool isbutton, int? parentButtonId, string serviceName, string serviceDescr, decimal? payMin, decimal? payMax, string checkTepmlate, bool onlineValidation, int? firstBill, bool activated, bool? notUse, ServicePage servicePage, string problemCheckTepmlate)
        {
            this.serviceId = serviceId;
            this.parentButtonId = parentButtonId;
            this.serviceName = serviceName;
            this.serviceDescr = serviceDescr;
            this.payMin = payMin;
            this.payMax = payMax;
            this.checkTepmlate = checkTepmlate;
            this.onlineValidation = onlineValidation;
            this.firstBill = firstBill;
            this.activated = activated;
            this.servicePage = servicePage;
            this.notUse = notUse;
            this.problemCheckTepmlate = problemCheckTepmlate;
        }

        #endregion

        public override string ToString()
        {
            return this.ServiceName;
        }

        #region IComparable Members

        /// <summary>
        /// Orders services by name with an ordinal comparison, so case and culture play no part. A
        /// null name sorts before any non-null name. Any argument that is not a Service, including
        /// null, throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            Service s = obj as Service;
          
            if (s != null)
            {
                return String.Compare(this.serviceName, s.ServiceName, StringComparison.Ordinal);
            }
            throw new ArgumentException("Object is not a Service");
        }

        #endregion
     
        public override int GetHashCode()
        {
            return this.serviceId.GetHashCode();
        }

        /// <summary>
        /// Two services are equal when they have the same service id, whatever their other fields
        /// hold.
        /// </summary>
        public override bool Equals(object obj)
        {
            var s = obj as Service;
            if (s == null)
            {
                return false;
            }
            return this.serviceId == s.serviceId;
        }

        public string SearchKeys
        {
            get { return searchKeys; }
            set { searchKeys = value; }
        }

        public int ServiceID
        {
            get { return this.serviceId; }
            set { this.serviceId = value; }
        }

        public int? ParentButtonId
        {
            get { return this.parentButtonId; }
            set { this.parentButtonId = value; }
        }

        public string ServiceName
        {
            get { return this.serviceName; }
            set { this.serviceName = value; }
        }

        public string ServiceDescription
        {
            get { return this.serviceDescr; }
            set { this.serviceDescr = value; }
        }

        public Currency Currency
        {
            get { return this.currency; }
            set { this.currency = value; }
        }

        public decimal? PayMin
        {
            get { return this.payMin; }
            set { this.payMin = value; }
        }

        /// <summary>
        /// Effective upper limit. A verified payer gets PayMaxVerified when it is set, nonzero and
        /// the price is not fixed; otherwise payMax applies. While the non-identified cap is in
        /// force, the lower of the two wins. For example, with payMax 5000, PayMaxVerified 15000
        /// and a cap of 3000, a verified unconfirmed client gets 3000.
        /// </summary>
        public decimal? PayMax
        {
            get
            {
                var newPayMax = (this.VerificationPassed || this.IsPaymentMethodVerified)
                                    ? this.PayMaxVerified != null && this.PayMaxVerified != 0 && !IsFixedPrice 
                                        ? this.PayMaxVerified ?? this.payMax 
                                        : this.payMax
                                    : this.payMax;

                // The cap applies only to clients who are not confirmed and only when a cap value
                // exists.
                if (!this.UseMaxNonIdentifiedSum) return newPayMax;

                // A null limit means there is no upper bound, so the cap becomes the whole limit.
                if (newPayMax == null) return MaxNonIdentifiedSum;

                return Math.Min(MaxNonIdentifiedSum.Value, newPayMax.Value);
            }
            // The setter writes to a different field depending on the verification state. Set
            // VerificationPassed or IsPaymentMethodVerified before assigning, or the value lands
            // in the wrong field.
            set
            {
                if (this.VerificationPassed || this.IsPaymentMethodVerified)
                {
                    PayMaxVerified = value;
                }
                else
                {
                    this.payMax = value;
                }
            }
        }

        public decimal? MaxNonIdentifiedSum
        {
            get { return _maxNonIdentifiedSum; }
            set { _maxNonIdentifiedSum = value; }
        }

        public string CheckTemplate
        {
            get { return this.checkTepmlate; }
            set { this.checkTepmlate = value; }
        }

        public bool OnlineValidation
        {
            get { return this.onlineValidation; }
            set { this.onlineValidation = value; }
        }

        public int? FirstBill
        {
            get { return this.firstBill; }
            set { this.firstBill = value; }
        }

        public bool Activated
        {
            get { return this.activated; }
            set { this.activated = value; }
        }

        public bool? NotUse
        {
            get { return this.notUse; }
            set { this.notUse = value; }
        }

        public int? GroupPriority
        {
            get { return this.groupPriority; }
            set { this.groupPriority = value; }
        }

        public int? MainPriority
        {
            get { return this.mainPriority; }
            set { this.mainPriority = value; }
        }

        public int? NewPriority
        {
            get { return this.newPriority; }
            set { this.newPriority = value; }
        }

        public Position? Position
        {
            get { return this.position; }
            set { this.position = value; }
        }

        [XmlElement("MainServicesGroups")]
        public ServicesGroup ServicesGroup
        {
            get { return this.group; }
            set { this.group = value; }
        }

        [XmlArray("ServicesGroups")]
        [XmlArrayItem("ServicesGroup")]
        public List<ServicesGroup> ServiceGroups
        {
            get { return this.groups; }
            set { this.groups = value; }
        }

        public Provider Provider
        {
            get { return this.provider; }
            set { this.provider = value; }
        }

        public int? ServicePageId
        {
            get { return this.servicePageId; }
            set { this.servicePageId = value; }
        }

        public ServicePage ServicePage
        {
            get { return this.servicePage; }
            set { this.servicePage = value; }
        }

        public List<ServicePageLangParam> Language
        {
            get { return language; }
            set { language = value; }
        }

        [XmlArray("ServiceParams")]
        [XmlArrayItem("ServiceParam")]
        public List<ServiceParams> ServiceParams
        {
            get { return servParams; }
            set { servParams = value; }
        }

        public string ProblemCheckTepmlate
        {
            get { return this.problemCheckTepmlate; }
            set { this.problemCheckTepmlate = value; }
        }

        public bool? IntegrityData
        {
            get { return integrityData; }
            set { integrityData = value; }
        }

        public int? Importance
        {
            get { return importance; }
            set { importance = value; }
        }

        public string MinDispVersion
        {
            get { return this.minDispVersion; }
            set { this.minDispVersion = value; }
        }

        public string OfficialName
        {
            get { return this.officialName; }
            set { this.officialName = value; }
        }

        [DataMember]
        public bool AllowPartialPay { get; set; }

        [DataMember]
        public decimal? PayMaxVerified { get; set; }

        [DataMember]
        public bool VerificationAllowed { get; set; }

        [DataMember]
        public bool NeedPhoneConfirmation { get; set; }

        [DataMember]
        public int? ValidationTimeout { get; set; }

        /// <summary>
        /// VerificationPassed, IsClientConfirmed and IsPaymentMethodVerified are not data members,
        /// so they hold per-request state that is not serialized and is false after
        /// deserialization.
        /// </summary>
        public bool VerificationPassed { get; set; }

        public bool IsClientConfirmed { get; set; }

        public bool IsPaymentMethodVerified { get; set; }

        /// <summary>
        /// A fixed price needs PayMin to be set and equal to payMax. If payMin is null, the result
        /// is false even when payMax is also null.
        /// </summary>
        private bool IsFixedPrice
        {
            get
            {
                return payMin.HasValue ? payMin == payMax : false;
            }
        }

        /// <summary>
        /// Returns true only when the flag is on, the client is not confirmed and
        /// MaxNonIdentifiedSum has a value. The getter never returns the stored flag alone.
        /// </summary>
        public bool UseMaxNonIdentifiedSum
        {
            get { return (_useMaxNonIdentifiedSum && !IsClientConfirmed) ? MaxNonIdentifiedSum.HasValue : false; }
            set { _useMaxNonIdentifiedSum = value; }
        }

        /// <summary>
        /// EmitDefaultValue = false drops this member from the output when it is null, so readers
        /// must treat a missing value as null.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public bool? AllowDuplicatesPayments { get; set; }

        public ServiceCategory ServiceCategory
        {
            get { return this.serviceCategory; }
            set { this.serviceCategory = value; }
        }

        [DataMember(EmitDefaultValue = false)]
        public int? NfcPriority { get; set; }

        [DataMember]
        public bool IsPayoutService { get; set; }

    }
}
