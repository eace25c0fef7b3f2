using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// With EmitDefaultValue false, a zero amount or id is omitted on the wire and reads back as
    /// zero.
    /// </summary>
    [DataContract]
    public class PaidService
    {
        [DataMember(EmitDefaultValue = false)]
        public long PayId { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public int ServiceId { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public decimal PayAmount { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public decimal ClientCommAmount { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public Dictionary<string, string> Props { get; set; }
    }
}
