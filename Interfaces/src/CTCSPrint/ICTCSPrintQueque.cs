using Garvifen.Common.BusinessObjects.CTCS;
using Garvifen.CTCSPrint.BusinessObjects;

namespace Interfaces.CTCSPrint
{
    /// <summary>
    /// Print queue: enqueue takes CTCSPrintData, dequeue gives back a PrintObject.
    /// </summary>
    public interface ICTCSPrintQueque
    {
        void EnqueueToPrint(CTCSPrintData obj);
        PrintObject DequeueObjectToPrint();
    }
}
