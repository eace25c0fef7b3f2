using System.Printing;
using Interfaces.Printers.Enum;

namespace Interfaces.Printers
{
    /// <summary>
    /// информация о локальном принтере
    /// </summary>
    public interface IInstalledPrinter
    {
        /// <summary>
        /// Copy of the data of one Windows print queue.
        /// </summary>
        string DriverName { get; set; }

        string Name { get; set; }

        string PortName { get; set; }

        /// <summary>
        /// WinPrinterState, ExtendedPrinterStatus and PrinterStatus are separate enums; keep them
        /// apart.
        /// </summary>
        WinPrinterState PrinterState { get; set; }

        ExtendedPrinterStatus ExtendedPrinterStatus { get; set; }

        ErrorState ErrorState { get; set; }

        bool IsOffline { get; set; }

        string Status { get; set; }

        int ClientPrintSchemaVersion { get; set; }

        /// <summary>
        /// System.Printing object tied to the queue.
        /// </summary>
        PrintTicket DefaultPrintTicket { get; set; }

        PrintQueue PrintQueue { get; set; }

        PrinterStatus PrinterStatus { get; set; }
    }
}
