using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Serialized over DataContract with an empty namespace; the private fields are the members, so
    /// renaming a field changes the wire name.
    /// </summary>
    [DataContract(Name = "BillsInfo", Namespace = "")]
    public class BillsInfo
    {

        [DataMember()]
        private decimal denomination;
        /// <summary>
        /// Omitted from the payload while null; a receiver then sees null, not zero.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private int? unsuccessfulTries;
        [DataMember()]
        private int billsCount;
        [DataMember(EmitDefaultValue = false)]
        private Currency currency;
        [DataMember(EmitDefaultValue = false)]
        private bool? fake;
        /// <summary>
        /// Omitted when zero, so a bill type id of 0 is not sent.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private int billTypeId;
        /// <summary>
        /// Omitted when false; absence on the wire means not in payout.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        private bool isInPayout;

        public BillsInfo()
        { }

        /// <summary>
        /// Currency, fake flag and payout flag stay at their defaults here.
        /// </summary>
        public BillsInfo(decimal denomination, int billsCount, int billTypeId)
        {
            this.denomination = denomination;
            this.billsCount = billsCount;
            this.billTypeId = billTypeId;
        }

        public decimal Denomination { get { return denomination; } set { denomination = value; } }
        public int BillsCount { get { return billsCount; } set { billsCount = value; } }
        public Currency Currency { get { return currency; } set { currency = value; } }
        public int? UnsuccessfulTries { get { return unsuccessfulTries; } set { unsuccessfulTries = value; } }
        public bool? Fake { get { return fake; } set { fake = value; } }
        public int BillTypeId { get { return billTypeId; } set { billTypeId = value; } }
        public bool IsInPayout { get { return isInPayout; } set { isInPayout = value; } }
    }
}
