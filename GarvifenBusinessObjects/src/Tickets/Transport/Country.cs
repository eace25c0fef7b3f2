using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Tickets.Transport
{
    /// <summary>
    /// Класс страны
    /// </summary>
    [DataContract(Name = "Country", Namespace = "")]
    public class Country
    {
        /// <summary>
        /// Empty ids and names are left out of the XML output.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string Id { get; set; }

        /// <summary>
        /// Название на украинском
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string NameUa { get; set; }

        /// <summary>
        /// Название на русском
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string NameRu { get; set; }

        /// <summary>
        /// Название на английском
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string NameEn { get; set; }
    }
}
