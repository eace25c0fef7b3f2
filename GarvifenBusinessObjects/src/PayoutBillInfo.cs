using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Wire contract for one payout entry; every member is always emitted, including zero ids.
    /// </summary>
    [DataContract(Name = "PayoutBillInfo", Namespace = "")]
    public class PayoutBillInfo
    {
        [DataMember]
        public long BillId { get; set; }

        [DataMember]
        public long PayoutID { get; set; }

        [DataMember]
        public long CassId { get; set; }

        [DataMember]
        public decimal Denomination { get; set; }

        [DataMember]
        public int BillsCount { get; set; }

        [DataMember]
        public Currency Currency { get; set; }

        [DataMember]
        public int BillTypeId { get; set; }
    }
}
