namespace Interfaces.Printers.Enum
{
    using System;

    /// <summary>
    /// Состяние датчика бумаги
    /// </summary>
    [Flags]
    public enum PaperSensorState
    {
        /// <summary>
        /// Бумага вставлена в принтер и чек напечатан
        /// </summary>
        PaperSensorStateNormal = 0,

        /// <summary>
        /// Осталось мало бумаги.
        /// </summary>
        PaperSensorStatePaperNearEnd = 1,

        /// <summary>
        /// Бумага полностью закончилась, чек не напечатан, бумага не вставлена.
        /// </summary>
        PaperSensorStatePaperOut = 2,

        /// <summary>
        /// Бумага в механизме принтера
        /// </summary>
        PaperSensorStatePaperInPresenter = 4
    }
}
