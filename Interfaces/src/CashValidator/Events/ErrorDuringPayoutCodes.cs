using System;

namespace Interfaces.CashValidator.Events
{
    /// <summary>
    /// Numbered by declaration order from 0, as the trailing comments show; reordering changes the
    /// values.
    /// </summary>
    public enum ErrorDuringPayoutCodes
    {
        ReverseValidationFail, // 0
        NoteJammedInTransport, // 1
        CashboxError, // 2
        PayoutStalled, // 3
        PayoutCancelledDueToPollTimeout // 4
    }

    public class BillReturnedEventArgs : EventArgs
    {
        public BillReturnedEventArgs(int denomination)
        {
            Denomination = denomination;
        }

        public int Denomination { get; set; }
    }
}
