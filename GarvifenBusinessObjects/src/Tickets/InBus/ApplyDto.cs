using Newtonsoft.Json;

namespace Garvifen.BusinessObjects.Tickets.InBus
{
    /// <summary>
    /// This is the base for responses that carry a numeric state code.
    /// </summary>
    public class ApplyDto
    {
        /// <summary>
        /// The meaning of the state values is not set here.
        /// </summary>
        [JsonProperty("state")]
        public int State { get; set; }
    }
}
