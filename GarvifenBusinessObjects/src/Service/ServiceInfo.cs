using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Garvifen.Common.BusinessObjects;

namespace Garvifen.BusinessObjects.Service
{
    [Serializable]
    [DataContract(Name = "ServiceInfo", Namespace = "")]
    public class ServiceInfo
    {
        [XmlElement("Service")]
        [DataMember(EmitDefaultValue = false)]
        private Service service = null;

        [XmlIgnore]
        [Obsolete]
        [DataMember(EmitDefaultValue = false)]
        private List<Commission> commissions = null;

        [XmlIgnore]
        [Obsolete]
        [DataMember(Name = "PayCommissions", EmitDefaultValue = false)]
        public List<Commission> payCommissions = null;

        [DataMember(EmitDefaultValue = false)]
        public ButtonInfo ButtonInfo { get; set; }

        /// <summary>
        /// IsEnabled has no DataMember, so after a data contract round trip it is false: field
        /// initializers do not run then.
        /// </summary>
        public bool IsEnabled { get; set; } = true;

        public ServiceInfo()
        {
            this.Commissions = new List<Commission>();
            // This goes through the setter, so payCommissions starts as an empty list, not null.
            this.PayCommissions = new List<Commission>();
        }

        public override string ToString()
        {
            if (this.service != null)
            {
                return string.Format("Service: {0}", this.service.ServiceID);
            }

            if (this.ButtonInfo != null)
            {
                return string.Format("Button: {0}", this.ButtonInfo.ID);
            }

            return string.Empty;
        }

        public Service Service
        {
            get
            {
                return this.service;
            }
            set
            {
                this.service = value;
            }
        }
        [XmlIgnore]
        [Obsolete]
        public List<Commission> Commissions
        {
            get
            {
                return this.commissions;
            }
            set
            {
                this.commissions = value;
            }
        }
        public List<Commission> PayCommissions
        {
            get
            {
                // A non-empty CommissionsOverride takes precedence; the backing payCommissions
                // value is returned only when the override is null or empty.
                return this.CommissionsOverride != null && this.CommissionsOverride.Any() ? this.CommissionsOverride : this.payCommissions;
            }
            set
            {
                this.payCommissions = value;
            }
        }
        public string Name
        {
            get
            {
                // The service takes precedence over the button; if neither is set the result is
                // empty.
                return this.service != null ? this.service.ToString() : this.ButtonInfo == null ? string.Empty : this.ButtonInfo.ToString();
            }
        }
        public int ID
        {
            get
            {
                // The id is 0 when neither a service nor a button is set.
                return this.service != null ? this.service.ServiceID : this.ButtonInfo != null ? ButtonInfo.ID : 0;
            }
        }
        public bool IsNewService { get; set; }
        public int PaymentCount { get; set; }
        public List<Commission> CommissionsOverride { get; set; }
    }
}
