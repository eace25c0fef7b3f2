namespace Interfaces.Printers.Enum
{
    /// <summary>
    /// Состояние принтера
    /// </summary>
    public enum PrinterStatus
    {
        /// <summary>
        /// Starts at 1; 0 is not a member.
        /// </summary>
        Other = 1,
        Unknown,
        Idle,
        Printing,
        Warmup,
        StoppedPrinting,
        Offline
    }
}
