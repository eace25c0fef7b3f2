namespace Interfaces.Printers.Enum
{
    /// <summary>
    /// Состояние принтера
    /// </summary>
    public enum ExtendedPrinterStatus
    {
        /// <summary>
        /// Numbering starts at 1, so a default value of 0 is not a named member.
        /// </summary>
        Other = 1,
        Unknown,
        Idle,
        Printing,
        WarmingUp,
        StoppedPrinting,
        Offline,
        Paused,
        Error,
        Busy,
        NotAvailable,
        Waiting,
        Processing,
        Initialization,
        PowerSave,
        PendingDeletion,
        IOActive,
        ManualFeed
    }
}
