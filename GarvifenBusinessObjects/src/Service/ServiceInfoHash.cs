using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Service
{
    /// <summary>
    /// Hash of a service's data, stored by service id.
    /// </summary>
    [DataContract(Name = "ServiceInfoHash", Namespace = "")]
    public class ServiceInfoHash
    {
        [DataMember]
        public int ServiceId { get; set; }

        [DataMember]
        public string ServiceHash { get; set; }

        public ServiceInfoHash() { }

        public ServiceInfoHash(int serviceId, string serviceHash)
        {
            this.ServiceId = serviceId;
            this.ServiceHash = serviceHash;
        }

        public override string ToString()
        {
            return string.Format("{0} - #{1}", ServiceId, ServiceHash);
        }
    }
}
