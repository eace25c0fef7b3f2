using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Service
{
    /// <summary>
    /// The contract name is "Service", so the serialized element name differs from the class name.
    /// </summary>
    [DataContract(Name = "Service")]
    [Serializable]
    public partial class ServiceTechnicalBreak
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public DateTime BreakStart { get; set; }

        [DataMember]
        public DateTime BreakEnd { get; set; }

        [DataMember]
        public string BreakReason { get; set; }
    }
}
