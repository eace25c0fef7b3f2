using Newtonsoft.Json;

namespace Garvifen.BusinessObjects.Tickets.InBus
{
    /// <summary>
    /// Internal class for maping
    /// </summary>
    public class SeatsGeneralDto
    {
        /// <summary>
        /// This class maps only the "bus_soft" key. Other seat categories in the JSON are ignored.
        /// </summary>
        [JsonProperty("bus_soft")]
        public SeatsGeneralInfoDto BusSoft { get; set; }
    }

    /// <summary>
    /// Price and fee are in kopecks. For example, 15050 means 150.50.
    /// </summary>
    public class SeatsGeneralInfoDto
    {
        /// <summary>
        /// свободных
        /// </summary>
        [JsonProperty("free")]
        public int Free { get; set; }

        /// <summary>
        /// цена. в копейках
        /// </summary>
        [JsonProperty("price")]
        public int Price { get; set; }

        /// <summary>
        /// комиссия. в копейках
        /// </summary>
        [JsonProperty("fee")]
        public int Fee { get; set; }

        /// <summary>
        /// Тип проезда (тариф)
        /// </summary>
        [JsonProperty("tos")]
        public int Tos { get; set; }
    }
}
