using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Garvifen.BusinessObjects.Tickets.Entertainments
{
    /// <summary>
    /// Посадочное
    /// </summary>
    [DataContract(Name = "Seat", Namespace = "")]
    public class Seat
    {
        /// <summary>
        /// Coordinates, row and column of 0 are left out of the XML, the same as in Label.
        /// </summary>
        [JsonProperty("i"), DataMember(EmitDefaultValue = false)]
        public string Id { get; set; }

        /// <summary>
        /// Название
        /// </summary>
        [JsonProperty("d")]
        [DataMember(EmitDefaultValue = false)]
        public string Description { get; set; }

        /// <summary>
        /// Номер столбца
        /// </summary>
        [JsonProperty("cn")]
        [DataMember(EmitDefaultValue = false)]
        public int ColumnNumber { get; set; }

        /// <summary>
        /// Номер строки
        /// </summary>
        [JsonProperty("rn")]
        [DataMember(EmitDefaultValue = false)]
        public int RowNumber { get; set; }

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
        /// Статус посадочного
        /// </summary>
        [JsonProperty("st")]
        [DataMember(EmitDefaultValue = false)]
        public SeatStates State { get; set; }

        /// <summary>
        /// Id привязанного посадочного. Должно быть заполнено ТОЛЬКО если свойство LinkedToSellTogether = false_ 
        /// </summary>
        [JsonProperty("lsi")]
        [DataMember(EmitDefaultValue = false)]
        public string LinkedToSeatId { get; set; }

        /// <summary>
        /// Указывает на то, вместе ли нужно продавать пару посадочных Значение true - можно покупать только парой (электронный случай) Значение false - можно покупать как парой, так и разделять посадочные
        /// </summary>
        [JsonProperty("lst")]
        [DataMember(EmitDefaultValue = false)]
        public bool LinkedToSellTogether { get; set; }

        /// <summary>
        /// Shows the seat's description, which may be null.
        /// </summary>
        public override string ToString()
        {
            return Description; 
        }
    }
}
