using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Garvifen.BusinessObjects.Tickets.Entertainments
{
    /// <summary>
    /// Секция из пространства шаблонов
    /// </summary>
    [DataContract(Name = "Section", Namespace = "")]
    public class Section
    {
        /// <summary>
        /// Идентификатор секции
        /// </summary>
        [JsonProperty("i")]
        [DataMember(EmitDefaultValue = false)]
        public string Id { get; set; }

        /// <summary>
        /// Ширина секции
        /// </summary>
        [JsonProperty("w")]
        [DataMember(EmitDefaultValue = false)]
        public int Width { get; set; }

        /// <summary>
        /// Высота секции
        /// </summary>
        [JsonProperty("h")]
        [DataMember(EmitDefaultValue = false)]
        public int Height { get; set; }

        /// <summary>
        /// Смещение левого верхнего угла секции по горизонтали относительно начала зала 
        /// </summary>
        [JsonProperty("x")]
        [DataMember(EmitDefaultValue = false)]
        public int HallOffsetX { get; set; }

        /// <summary>
        /// Смещение левого верхнего угла секции по вертикали относительно начала зала 
        /// </summary>
        [JsonProperty("y")]
        [DataMember(EmitDefaultValue = false)]
        public int HallOffsetY { get; set; } 

        /// <summary>
        /// Зоны секции
        /// </summary>
        [JsonProperty("z")]
        [DataMember(EmitDefaultValue = false)]
        public Zone[] Zones { get; set;}

        /// <summary>
        /// Надписи на схеме зала
        /// </summary>
        [JsonProperty("l")]
        [DataMember(EmitDefaultValue = false)]
        public Label[] Labels { get; set; }
    }

}
