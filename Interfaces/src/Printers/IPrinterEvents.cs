namespace Interfaces.Printers
{
    using System;

    /// <summary>
    /// события, возникающие в принтере
    /// </summary>
    public interface IPrinterEvents
    {
        /// <summary>
        /// Событие изменения состояния принтера
        /// </summary>
        event EventHandler PrinterStateChanged;

        /// <summary>
        /// Событие изменения состояния крышки принтера
        /// </summary>
        event EventHandler CoverStateChanged;

        /// <summary>
        /// Событие изменения состояния датчика бумаги
        /// </summary>
        event EventHandler PaperSensorStateChanged;

        /// <summary>
        /// Событие проталкивания бумаги
        /// </summary>
        event EventHandler PaperFeed;

        /// <summary>
        /// Событие ошибки устройства
        /// </summary>
        event EventHandler Error;

        /// <summary>
        /// Вызывает события манипуляций с принтером, если их вызов был запрещен
        /// </summary>
        void CallEvents();

        /// <summary>
        /// When false, state change events are held back until CallEvents is called.
        /// </summary>
        bool CallPrinterStateChangedEvent { get; set; }
    }
}
