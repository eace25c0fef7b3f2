namespace Interfaces.Printers
{
    /// <summary>
    /// Receipt built from XML; the unsigned part is kept apart from the signed text.
    /// </summary>
    public interface IXmlCheckPrint : ICheckPrint
    {
        /// <summary>
        /// Текст чека
        /// </summary>
        string Text { get; }

        /// <summary>
        /// Неподписанная часть
        /// </summary>
        string UnsignedPart { get; set; }
    }
}
