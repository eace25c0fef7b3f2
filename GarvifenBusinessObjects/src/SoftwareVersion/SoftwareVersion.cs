using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.SoftwareVersion
{
    [DataContract(Name = "SoftwareVersion", Namespace = "")]
    public class SoftwareVersion
    {
        /// <summary>
        /// The private field is the data member, so the wire name is "_version".
        /// </summary>
        [DataMember]
        private string _version;

        public string Version
        {
            get { return _version; }
            set { _version = value; }
        }
    }
}
