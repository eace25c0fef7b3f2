namespace Interfaces.Printers
{
    using System.Collections.Generic;
    using System.Collections.Specialized;

    /// <summary>
    /// Prints receipt data on a chosen printer from the local list.
    /// </summary>
    public interface ICheckPrint
    {
        /// <summary>
        /// Signature of the last receipt, as kept by the implementation.
        /// </summary>
        string DigitalSignature { get; }

        /// <summary>
        /// parameters supplies values for printData. By default the printer state is checked and
        /// the first printer is used.
        /// </summary>
        void PrintCheck(
            List<IBasePrinter> localPrinters,
            string printData,
            StringDictionary parameters,
            bool fullCutt,
            bool useSecondPrinter = false,
            bool checkPrinterState = true,
            bool isEncashment = false);
    }
}
