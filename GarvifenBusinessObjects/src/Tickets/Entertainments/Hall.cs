using System.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Garvifen.BusinessObjects.Tickets.Entertainments
{
    [DataContract(Name = "Hall", Namespace = "")]
    public class Hall
    {
        /// <summary>
        /// Тип зала
        /// </summary>
        [JsonProperty("t")]
        [DataMember(EmitDefaultValue = false)]
        public HallTypes HallType { get; set; }

        /// <summary>
        /// Ширина (1..100)
        /// </summary>
        [JsonProperty("w")]
        [DataMember(EmitDefaultValue = false)]
        public int Width { get; set; }

        /// <summary>
        /// Высота (1..100)
        /// </summary>
        [JsonProperty("h")]
        [DataMember(EmitDefaultValue = false)]
        public int Height { get; set; }

        /// <summary>
        /// Описание зала (для отображения пользователю)
        /// </summary>
        [JsonProperty("d")]
        [DataMember(EmitDefaultValue = false)]
        public string Description { get; set; }

        /// <summary>
        /// Секции (части) зала
        /// </summary>
        [JsonProperty("s")]
        [DataMember(EmitDefaultValue = false)]
        public Section[] Sections { get; set; }

        /// <summary>
        /// Высота посадочных в пикселях
        /// </summary>
        [JsonProperty("ph")]
        [DataMember(EmitDefaultValue = false)]
        public int PlaceHeight { get; set; }

        /// <summary>
        /// Ширина посадочных в пикселях
        /// </summary>
        [JsonProperty("pw")]
        [DataMember(EmitDefaultValue = false)]
        public int PlaceWidth { get; set; }

        /// <summary>
        /// Размер шрифта в посадочных в пикселях
        /// </summary>
        [JsonProperty("pfs")]
        [DataMember(EmitDefaultValue = false)]
        public int PlaceFontSize { get; set; }

        /// <summary>
        /// A zone with no TicketAvail counts as 0. Sections and each Zones must be non-null here.
        /// </summary>
        public int AvailableTickets
        {
            get
            {
                // For example, zones of 10, null and 5 give 15.
                return Sections.Sum(section => section.Zones.Sum(zone => zone.TicketAvail ?? 0));
            }
        }
    }
}
