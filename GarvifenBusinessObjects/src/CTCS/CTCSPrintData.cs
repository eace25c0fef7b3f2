namespace Garvifen.Common.BusinessObjects.CTCS
{
    public class CTCSPrintData
    {
    }
}

namespace Garvifen.CTCSPrint.BusinessObjects
{
    public class PrintObject
    {
    }
}
