namespace Interfaces.Printers.Enum
{
    using System;

    /// <summary>
    /// Тип ошибки
    /// </summary>
    [Flags]
    public enum ErrorType
    {
        /// <summary>
        /// Real bit flags, so several errors can be set at once. Indefinite is 0, the value with no
        /// error bits.
        /// </summary>
        ErrorTypeIndefinite = 0,
        ErrorTypeAutoCutter = 1, 
        ErrorTypePresenter = 2,
        ErrorTypeUnrecoverable = 4, 
        ErrorTypeAutoRecovery = 8
    }
}
