namespace Interfaces.Printers
{
    using System.Drawing;

    /// <summary>
    /// Нативный принтер
    /// </summary>
    public interface INativePrinter : IBasePrinter
    {
        /// <summary>
        /// true если порт открыт
        /// </summary>
        bool IsOpen { get; }

        /// <summary>
        /// Печатать текст в виде картинки
        /// </summary>
        bool PrinterTextAsImage { get; set; }

        /// <summary>
        /// Имя порта
        /// </summary>
        string PortName { get; set; }

        /// <summary>
        /// Внутренее значение для обработки отрезания бумаги в некоторых принтерах
        /// </summary>
        bool CuttAfterPrint { get; set; }

        /// <summary>
        /// Выровнить принтер по лвему краю
        /// </summary>
        void ResetPrintParams();

        /// <summary>
        /// Печать штри-кода
        /// </summary>
        /// <param name="text">ИНН чека</param>
        void PrintBarcode(string text);

        /// <summary>
        /// Печать штри-кода
        /// </summary>
        /// <param name="text">ИНН чека</param>
        void PrintBarcodeTypeC(string text);

        /// <summary>
        /// Печать графического изображения чека
        /// </summary>
        /// <param name="image">Картинка чека</param>
        void PrintImage(Bitmap image);

        /// <summary>
        /// Печать QR кода из текста
        /// </summary>
        /// <param name="text">текст чека</param>
        void PrintQrCode(string text);

        /// <summary>
        /// Тип штрик кода
        /// </summary>
        string BarcodeType { get; set; }

        /// <summary>
        /// Margins in printer units.
        /// </summary>
        int PrinterMarginLeft { get; set; }

        int PrinterMarginRight { get; set; }
    }
}
