namespace Interfaces.BarcodeReader.Enums
{
    /// <summary>
    /// Opened is 0; the rest count up from it in declared order.
    /// </summary>
    public enum DeviceStatus
    {
        Opened = 0,
        NotOpened,
        Closed,
        NotClosed,
        Updating,
        Updated,
        Writing,
        Written,
        Reading,
        ReadOK,
        GettingPicData,
        GetPicDataOK,
        UnknownStatus,
    }    
}
