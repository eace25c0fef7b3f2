namespace Interfaces.Printers
{
    using System.Text;

    /// <summary>
    /// Класс свойств печати
    /// </summary>
    public interface IPrinterFont
    {
        /// <summary>
        /// Кодировка
        /// </summary>
        Encoding DefaultEncoding { get; set; }

        /// <summary>
        /// Размер
        /// </summary>
        FontSettings FontSettings { get; set; }

        /// <summary>
        /// Отступ сверху
        /// </summary>
        int TopPadding { get; set; }

        /// <summary>
        /// Отступ снизу
        /// </summary>
        int BottomPadding { get; set; }
    }
}
