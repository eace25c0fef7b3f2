using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// RefillBills has no initializer, so it stays null until assigned. Readers must tell null
    /// apart from an empty list.
    /// </summary>
    [DataContract(Name = "CassetteRefill", Namespace = "")]
    public class CassetteRefill
    {
        [DataMember]
        public long CassId { get; set; }
        [DataMember]
        public decimal Amount { get; set; }

        /// <summary>
        /// Дата закладки банкнот в кассету
        /// </summary>
        [DataMember]
        public DateTime RegDate { get; set; }

        /// <summary>
        /// Список банкнот из кассеты, которые были проверены на принятие. Для закладки их нужно переместить в кассету.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<BillsInfo> RefillBills { get; set; }


    }
}
