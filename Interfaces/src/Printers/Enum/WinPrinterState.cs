namespace Interfaces.Printers.Enum
{
    /// <summary>
    /// состояние принтера
    /// </summary>
    public enum WinPrinterState
    {
        /// <summary>
        /// Starts at 1; 0 is not a member. The set differs from ErrorState, so map the values one
        /// by one.
        /// </summary>
        Paused = 1,
        Error = 2,
        PendingDeletion = 3,
        PaperJam = 4,
        PaperOut = 5,
        ManualFeed = 6,
        PaperProblem = 7,
        Offline = 8,
        IOActive = 9,
        Busy = 10,
        Printing = 11,
        OutputBinFull = 12,
        NotAvailable = 13,
        Waiting = 14,
        Processing = 15,
        Initialization = 16,
        WarmingUp = 17,
        TonerLow = 18,
        NoToner = 19,
    }
}
