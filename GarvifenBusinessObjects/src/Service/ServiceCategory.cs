using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Service
{
    /// <summary>
    /// Category of a service. Optional members are omitted from serialized output when they are
    /// null.
    /// </summary>
    [Serializable]
    [DataContract(Name = "ServiceCategory", Namespace = "")]
    public class ServiceCategory
    {
        [DataMember]
        public int ServiceCategoryId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string ServiceCategoryName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? CommonServiceCategoryId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public int? FMPaymentsCount { get; set; }
    }
}
