using System.Drawing;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Garvifen.BusinessObjects.Tickets.Entertainments
{
    /// <summary>
    /// Зона при продаже билетов на зрелищное мероприятие
    /// </summary>
    [DataContract(Name = "Zone", Namespace = "")]
    public class Zone
    {
        /// <summary>
        /// Идентификатор зоны
        /// </summary>
        [JsonProperty("i")]
        [DataMember(EmitDefaultValue = false)]
        public string Id { get; set; }

        /// <summary>
        /// Название на схеме
        /// </summary>
        [JsonProperty("d")]
        [DataMember(EmitDefaultValue = false)]
        public string Description { get; set; }

        /// <summary>
        /// Цвет зоны
        /// </summary>
        [JsonProperty("sc")]
        [DataMember(EmitDefaultValue = false)]
        public Color SeatsColor { get; set; }

        /// <summary>
        /// Цена за билет в рамках данного мероприятия
        /// </summary>
        [JsonProperty("tp")]
        [DataMember(EmitDefaultValue = false)]
        public decimal TicketPrice { get; set; }

        /// <summary>
        /// Доступное кол-во (если несколько мест в одном месте). Может оказаться пустым.
        /// </summary>
        [JsonProperty("ta")]
        [DataMember(EmitDefaultValue = false)]
        public int? TicketAvail { get; set; }

        /// <summary>
        /// Описание доступности (вместо кол-ва). Формат - с помощью {рагех} можно задать имя поля для замены, а через | - варианты замены
        /// </summary>
        [JsonProperty("tad")]
        [DataMember(EmitDefaultValue = false)]
        public string TicketAvailDesc { get; set; }

        /// <summary>
        /// Места
        /// </summary>
        [JsonProperty("s")]
        [DataMember(EmitDefaultValue = false)]
        public Seat[] Seats { get; set; }

        /// <summary>
        /// Информация для показа кассиру и по которой пользователь будет выбирать зону
        /// </summary>
        public string Info
        {
            // Computed only and carries no serialization attribute, so it never travels; each side
            // derives it from TicketPrice and Description.
            get
            {
                // A nonzero price wins over the description. It is formatted with "N0" in the
                // current culture, so 1500 shows as "1,500" under en-US. A zero price falls back
                // to Description, which may be null.
                return this.TicketPrice != 0 ? this.TicketPrice.ToString("N0") : this.Description;
            }
        }
    }
}
