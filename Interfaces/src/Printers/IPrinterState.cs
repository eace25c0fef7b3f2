namespace Interfaces.Printers
{
    using Interfaces.Printers.Enum;

    /// <summary>
    /// состояние принтера
    /// </summary>
    public interface IPrinterState : IPrinterEvents
    {
        /// <summary>
        /// Состояние принтера
        /// </summary>
        PrinterState PrinterState { get; }

        /// <summary>
        /// тип ошибки
        /// </summary>
        ErrorType ErrorType { get; }

        /// <summary>
        /// состояние бумаги
        /// </summary>
        PaperSensorState PaperSensorState { get; }

        /// <summary>
        /// состояние крышки
        /// </summary>
        CoverState CoverState { get; }

        /// <summary>
        /// текстовый вариант состояния принтера
        /// </summary>
        string PrinterStateDesc { get; }

        /// <summary>
        /// текстовый вариант типа ошибки
        /// </summary>
        string ErrorTypeDescription { get; }

        /// <summary>
        /// Turns status polling of the device on or off.
        /// </summary>
        bool CheckStatus { get; set; }
        
        /// <summary>
        /// Sets the state from outside; this may raise PrinterStateChanged.
        /// </summary>
        void RefreshPrinterState(PrinterState state);
    }
}
