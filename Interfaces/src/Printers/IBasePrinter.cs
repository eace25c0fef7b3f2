namespace Interfaces.Printers
{
    /// <summary>
    /// базовый интерфейс для принтера
    /// </summary>
    public interface IBasePrinter : IPrinterInfo, IPrinterState, IPrinterEvents, IPrinterFont
    {
        /// <summary>
        /// Открыть принтер
        /// </summary>
        void Open();

        /// <summary>
        /// Закрыть принтер
        /// </summary>
        void Close();

        /// <summary>
        /// Инициализировать
        /// </summary>
        void Init();

        /// <summary>
        /// Идентифицировать устройство
        /// </summary>
        bool Identify();

        /// <summary>
        /// Печатать текст
        /// </summary>
        /// <param name="text">Строка</param>
        /// <param name="lineFeed">true, если нужен перевод каретки</param>
        void PrintText(string text, bool lineFeed);

        /// <summary>
        /// Полностью отрезать бумагу
        /// </summary>
        void FullCuttingPaper();
    }
}
