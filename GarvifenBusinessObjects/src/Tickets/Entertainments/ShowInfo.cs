using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Tickets.Entertainments
{
    /// <summary>
    /// Only the Id, Name, Description, Poster and ShowTimes members go on the wire. Null or default
    /// values are left out, so a missing element means null. The Poster bitmap travels through its
    /// own serialization, which can make messages large.
    /// </summary>
    [DataContract(Name = "ShowInfo", Namespace = "")]
    public class ShowInfo
    {
        /// <summary>
        /// Идентификатор зрелищного мероприятия
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Id { get; set; }
        
        /// <summary>
        /// Название
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Name { get; set; }

        /// <summary>
        /// Описание
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Description { get; set; }

        /// <summary>
        /// Афиша
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public System.Drawing.Bitmap Poster { get; set; }

        /// <summary>
        /// Расписание
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string ShowTimes { get; set; }
    }
}
