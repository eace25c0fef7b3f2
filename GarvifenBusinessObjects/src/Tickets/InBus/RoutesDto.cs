using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garvifen.BusinessObjects.Tickets.InBus
{
    /// <summary>
    /// This is the route search response: the search context plus the variants found.
    /// </summary>
    public class RoutesDto
    {
        /// <summary>
        /// контекст
        /// </summary>
        [JsonProperty("ctx")]
        public RoutesContextDto Context { get; set; }

        /// <summary>
        /// варианты в формате route_variant
        /// </summary>
        [JsonProperty("vars")]
        public List<RouteVariantDto> Variants { get; set; }
    }
}
