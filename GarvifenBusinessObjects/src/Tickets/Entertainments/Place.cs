using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Tickets.Entertainments
{
    /// <summary>
    /// Место проведения события
    /// </summary>
    public class Place
    {
        /// <summary>
        /// Краткое название места проведения
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Name { get; set; }

        /// <summary>
        /// Местоположение
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Location { get; set; }

        /// <summary>
        /// Контакты: общие телефоны
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Contacts { get; set; }

        /// <summary>
        /// Комментарии: контактный телефон в кассу, особенности проезда и т.п.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Comment { get; set; }
    }
}
