using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Service
{
    /// <summary>
    /// Light service view for terminal payment, with its image location. Equality and ordering use
    /// the service id.
    /// </summary>
    [DataContract(Name = "ServiceForTerminalPayment", Namespace = "")]
    public class ServiceForTerminalPayment : IComparable
    {
        #region Data members

        [DataMember]
        private int serviceId;

        [DataMember]
        private string serviceName;

        [DataMember]
        private string multimediaCatalog;

        [DataMember]
        private string multimediaName;

        [DataMember]
        private ServicesGroup group;

        [DataMember]
        private FinSystems finSystem;
        
        #endregion

        #region Constants

        /// <summary>
        /// Base address of terminal images. Url appends the catalogue and the name to it.
        /// </summary>
        private const string ServerUrl = "http://download.example/images";

        #endregion
        public override string ToString()
        {
            return this.ServiceName;
        }

        #region IComparable Members

        /// <summary>
        /// Compares by id against either another view or a full Service, so a mixed list can be
        /// sorted. Any other argument throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            var other = obj as ServiceForTerminalPayment;
            if (other != null)
            {
                return serviceId.CompareTo(other.serviceId);
            }
            var s = obj as Service;
            if (s == null)
            {
                throw new ArgumentException("Object is not a Service");
            }
            return serviceId.CompareTo(s.ServiceID);
        }

        #endregion

        public override int GetHashCode()
        {
            return this.serviceId.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            var s = obj as ServiceForTerminalPayment;
            if (s == null)
            {
                return false;
            }
            return this.serviceId == s.serviceId;
        }

        public int ServiceId
        {
            get { return serviceId; }
            set { serviceId = value; }
        }

        public string ServiceName
        {
            get { return serviceName; }
            set { serviceName = value; }
        }

        public string MultimediaCatalog
        {
            get { return multimediaCatalog; }
            set { multimediaCatalog = value; }
        }

        public string MultimediaName
        {
            get { return multimediaName; }
            set { multimediaName = value; }
        }

        /// <summary>
        /// No separator is added after ServerUrl, so MultimediaCatalog must begin with "/". A null
        /// catalogue or name becomes an empty string.
        /// </summary>
        public string Url
        {
            get { return ServerUrl + multimediaCatalog + "/" + multimediaName; }
        }

        public ServicesGroup Group
        {
            get { return group; }
            set { group = value; }
        }

        public FinSystems FinSystem
        {
            get { return finSystem; }
            set { finSystem = value; }
        }
    }
}
