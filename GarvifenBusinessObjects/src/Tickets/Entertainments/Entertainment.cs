using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Tickets.Entertainments
{
    /// <summary>
    /// Entertainments compare by Name only. Two shows with the same name are equal even when their
    /// ids differ.
    /// </summary>
    [DataContract(Name = "Entertainment", Namespace = "")]
    public class Entertainment : IComparable, IEquatable<Entertainment>
    {
        /// <summary>
        /// Without EmitDefaultValue, a null Id is still written to XML as a nil element.
        /// </summary>
        [DataMember] 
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
        public string Desc { get; set; }

        /// <summary>
        /// Цены билетов ("стоимость (от),стоимость (до)"), например "100.00,500.00"
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public decimal[] TicketPrices { get; set; }

        /// <summary>
        /// Описание цен билетов.Например: "В радость и горе", "Публичная библиотека им. Маяковского, 27-30 ноября"
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string TicketPricesDesc { get; set; }

        /// <summary>
        /// До какого числа можно продавать билеты
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime SellValidTill { get; set; }

        /// <summary>
        /// Дата начала события
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Дата начала события: текст (только для отображения). Например, "27-11-2015", "Март 2015"
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string StartDateDesc { get; set; }

        /// <summary>
        /// Место проведения события
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public Place Place { get; set; }

        /// <summary>
        /// id шоу, потребуется при запросе информации о залах
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string ShowId { get; set; }

        /// <summary>
        /// This has no DataMember attribute, so the selection state is never serialized.
        /// </summary>
        public bool IsSelected { get; set; }

        public bool Equals(Entertainment other)
        {
            // Comparing with null returns false instead of throwing.
            if (other == null)
            {
                return false;
            } 

            return Name == other.Name;
        }

        public override string ToString()
        {
            // For example, "Concert (Live)". A null Desc gives "Concert ()".
            return string.Format("{0} ({1})", Name, Desc);
        }

        public int CompareTo(object obj)
        {
            var ent = obj as Entertainment;
            if (Equals(ent))
            {
                return 0;
            }
            else
            {
                return ent == null ? 1 : string.CompareOrdinal(Name, ent.Name);
            }
        }
    }
}
