using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Garvifen.BusinessObjects.Tickets.Entertainments
{
    /// <summary>
    /// This is a text label drawn on the hall plan at its X and Y coordinates.
    /// </summary>
    [DataContract(Name = "Label", Namespace = "")]
    public class Label
    {
        /// <summary>
        /// Название
        /// </summary>
        [JsonProperty("n"), DataMember(EmitDefaultValue = false)]
        public string Name { get; set; }
      
        /// <summary>
        /// Координата Х
        /// </summary>
        [JsonProperty("x")]
        [DataMember(EmitDefaultValue = false)]
        public int CoordinateX { get; set; }

        /// <summary>
        /// Координата У
        /// </summary>
        [JsonProperty("y")]
        [DataMember(EmitDefaultValue = false)]
        public int CoordinateY { get; set; }

        /// <summary>
        /// Returns the name, which may be null.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
