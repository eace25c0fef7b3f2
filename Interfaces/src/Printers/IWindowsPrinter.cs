namespace Interfaces.Printers
{
    /// <summary>
    /// Windows принтер
    /// </summary>
    public interface IWindowsPrinter : IBasePrinter
    {
        /// <summary>
        /// Использовать DOS команды
        /// </summary>
        bool UseCommands { get; set; }
    }
}
