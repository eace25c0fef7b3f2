using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Tickets.Transport
{
    /// <summary>
    /// Класс станции
    /// </summary>
    [DataContract(Name="Station", Namespace="")]
	public class Station
	{
        /// <summary>
        /// Missing ids and names are left out of the XML output, the same way as in Country.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
		public string Id {get;set;}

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
