using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Garvifen.BusinessObjects.Tickets.UZ
{
    /// <summary>
    /// This pairs one train with its cars.
    /// </summary>
    [DataContract(Name = "TrainInfo", Namespace = "")]
    public class TrainInfo
    {
        [DataMember(EmitDefaultValue = false), JsonProperty("t")] 
        public Train Train { get; set; }

        /// <summary>
        /// Cars has no DataMember attribute, so the XML serializer skips it. Only JSON carries it.
        /// </summary>
        [JsonProperty("c")]
        public List<Car> Cars { get; set; }
    }
}
