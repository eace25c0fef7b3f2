using System;
using System.Collections.Generic;
using Interfaces.CashValidator.Enums;

namespace Interfaces.CashValidator.Events
{
    /// <summary>
    /// Bills is stored as given, so a lazy sequence is enumerated again by each reader.
    /// </summary>
    public class DispensingBillEventArgs : EventArgs
    {
        public IEnumerable<BillInfo> Bills { get; private set; }

        public DispensingBillEventArgs(IEnumerable<BillInfo> bills)
        {
            Bills = bills;
        }
    }
}
