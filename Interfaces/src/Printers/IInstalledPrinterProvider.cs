namespace Interfaces.Printers
{
    using System.Collections.Generic;
    
    /// <summary>
    /// провайдер локальных принтеров
    /// </summary>
    public interface IInstalledPrinterProvider
    {
        /// <summary>
        /// Gets a list of the installed printers.
        /// </summary>
        List<IInstalledPrinter> AvailablePrinters { get; }
    }
}
