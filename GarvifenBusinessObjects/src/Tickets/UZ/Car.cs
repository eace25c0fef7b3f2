using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Garvifen.BusinessObjects.Tickets.UZ
{
    /// <summary>
    /// Класс информации о вагоне
    /// </summary>
    [DataContract(Name = "Car", Namespace = "")]
    public class Car
    {
        /// <summary>
        /// EmitDefaultValue=false leaves null strings, empty numbers and null arrays out of the XML
        /// output. JsonProperty gives short one- or two-letter keys, which keeps the payload
        /// compact. Renaming these keys breaks compatibility with the other side of the exchange.
        /// </summary>
        [DataMember(EmitDefaultValue = false), JsonProperty("i")] 
        public string Id { get; set; }

        [DataMember(EmitDefaultValue = false), JsonProperty("n")]
        public string Name { get; set; }

        /// <summary>
        /// Holds the ids of free seats. A null array is allowed and is read as no free seats.
        /// </summary>
        [DataMember(EmitDefaultValue = false), JsonProperty("fs")]
        public int[] FreeSeatsIds { get;set; }

        /// <summary>
        /// Количество свободных мест в вагоне
        /// </summary>
        public int SeatsCount
        {
            get
            {
                // When the free-seat list is missing, SeatsCount returns 0 instead of throwing.
                if (FreeSeatsIds == null)
                {
                    return 0;
                }

                return FreeSeatsIds.Length;
            }
        }

        /// <summary>
        /// When the enum is at its default value, it is left out of the XML output.
        /// </summary>
        [DataMember(EmitDefaultValue = false), JsonProperty("c")]
        public CarType CarType { get; set; }

        /// <summary>
        /// Стоимость билета
        /// </summary>
        [DataMember(EmitDefaultValue = false), JsonProperty("tc")]
        public decimal TicketCost { get; set; }

        /// <summary>
        /// Seat ranges are kept as strings, not as SeatRange values, so they serialize as plain
        /// text.
        /// </summary>
        [DataMember(EmitDefaultValue = false), JsonProperty("r")]
        public string[] Ranges { get; set; }
    } 
}
