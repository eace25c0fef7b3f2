using Newtonsoft.Json;

namespace Garvifen.BusinessObjects.Tickets.InBus
{
    /// <summary>
    /// Соответственно, какие билеты куплены по какому инвойсу
    /// </summary>
    public class StatusDto : ApplyDto
    {
        /// <summary>
        /// This is the invoice that the bought tickets were registered under. The state comes from
        /// ApplyDto.
        /// </summary>
        [JsonProperty("invoice")]
        public string Invoice { get; set; }
    }
}
