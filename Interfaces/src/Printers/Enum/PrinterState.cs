namespace Interfaces.Printers.Enum
{
    /// <summary>
    /// состояние принтера
    /// </summary>
    public enum PrinterState
    {
        /// <summary>
        /// Состояние принтера не определено
        /// </summary>
        PrinterStateIndefinite,

        /// <summary>
        /// Принтер свободен и ничего больше не делает
        /// </summary>
        PrinterStateOnline,

        /// <summary>
        /// Программно принтер считается оффлайн и не позволяет осуществлять манипуляции по печати и по работы с крышкой
        /// </summary>
        PrinterStateOffline
    }
}
