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
    }

    /// <summary>
    /// A bill returned from the payout back into the history.
    /// </summary>
    public class ReturnBillToHistory
    {
    }
}
