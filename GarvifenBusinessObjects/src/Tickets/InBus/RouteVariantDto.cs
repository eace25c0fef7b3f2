using System;
using Newtonsoft.Json;

namespace Garvifen.BusinessObjects.Tickets.InBus
{
    /// <summary>
    /// This is one route option. Its guid is passed back on the following requests.
    /// </summary>
    public class RouteVariantDto
    {
        /// <summary>
        /// JSON must give a valid Guid here, or deserialization fails.
        /// </summary>
        [JsonProperty("guididx")]
        public Guid IdGuid { get; set; }

        /// <summary>
        /// Вид транспорта
        /// </summary>
        [JsonProperty("transport_type")]
        public int TransportType { get; set; }

        /// <summary>
        /// Код провайдера
        /// </summary>
        [JsonProperty("provider_id")]
        public int ProviderId { get; set; }

        /// <summary>
        /// Дата отправления
        /// </summary>
        [JsonProperty("dep_date")]
        public DateTime DepartureDate { get; set; }

        /// <summary>
        /// Дата прибытия
        /// </summary>
        [JsonProperty("arr_date")]
        public DateTime ArriveDate { get; set; }

        /// <summary>
        /// Время отправления
        /// </summary>
        [JsonProperty("src_dep")]
        public TimeSpan DepartureTime { get; set; }

        /// <summary>
        /// Время прибытия
        /// </summary>
        [JsonProperty("dst_arr")]
        public TimeSpan ArriveTime { get; set; }

        /// <summary>
        /// Продолжительность
        /// </summary>
        [JsonProperty("duration")]
        public TimeSpan Duration { get; set; }

        /// <summary>
        /// информация о местах
        /// </summary>
        [JsonProperty("seats")]
        public SeatsGeneralDto SeatsGeneralInfo { get; set; }

        /// <summary>
        /// информация о рейсе
        /// </summary>
        [JsonProperty("trip")]
        public TripDto TripInfo { get; set; }
    }
}
