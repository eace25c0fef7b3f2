using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Bills
{
    /// <summary>
    /// Which bills the kiosk accepts, as the server sends it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class BillAcceptInfo
    {
        [DataMember]
        public int Denomination { get; set; }

        /// <summary>
        /// The kiosk takes bills of this denomination.
        /// </summary>
        [DataMember]
        public bool Accept { get; set; }

        /// <summary>
        /// Bills of this denomination are routed to the payout rather than the cashbox.
        /// </summary>
        [DataMember]
        public bool Routing { get; set; }
    }

    /// <summary>
    /// A bill returned from the payout back into the history.
    /// </summary>
    public class ReturnBillToHistory
    {
    }
}
