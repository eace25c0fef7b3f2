namespace Interfaces.Printers.Enum
{
    using System;

    /// <summary>
    /// Состояние ошибки на принтере
    /// </summary>
    [Flags]
    public enum ErrorState
    {
        /// <summary>
        /// Marked Flags, but the values run in sequence, so members overlap bit by bit; compare
        /// with equality, not HasFlag. For example, LowPaper is Other combined with NoError.
        /// </summary>
        Unknown = 0,
        Other = 1,
        NoError = 2,
        LowPaper = 3,
        NoPaper = 4,
        LowToner = 5,
        NoToner = 6,
        DoorOpen = 7,
        Jammed = 8,
        Offline = 9,
        ServiceRequested = 10,
        OutputBinFull = 11,
        None = 12
    }
}
