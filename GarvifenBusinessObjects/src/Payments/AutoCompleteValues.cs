using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Garvifen.BusinessObjects.Payments
{
    /// <summary>
    /// Opt-in JSON: only members with JsonProperty are written, under the short names, which
    /// clients must match.
    /// </summary>
    [DataContract(Name = "AutoCompleteValues", Namespace = "")]
    [JsonObject(MemberSerialization.OptIn)]
    public class AutoCompleteValues
    {
        [DataMember]
        [JsonProperty("i")]
        public string Id { get; set; }

        [DataMember]
        [JsonProperty("nu")]
        public string NameUa { get; set; }

        [DataMember]
        [JsonProperty("nr")]
        public string NameRu { get; set; }

        [DataMember]
        [JsonProperty("ne")]
        public string NameEn { get; set; }

        [DataMember]
        [JsonProperty("d")]
        public string Description { get; set; }
    }
}
