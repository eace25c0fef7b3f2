using System;
using System.Collections.Generic;
using Interfaces.CashValidator.Enums;

namespace Interfaces.CashValidator.Events
{
    /// <summary>
    /// Incompletes is never set here, so it is null until a sender assigns a list.
    /// </summary>
    public class IncompleteEventArgs : EventArgs
    {
        public List<IncompletePayout> Incompletes { get; set; }
    }
}
