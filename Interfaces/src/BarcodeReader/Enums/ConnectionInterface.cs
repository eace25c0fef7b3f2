namespace Interfaces.BarcodeReader.Enums
{
    public enum ConnectionInterface
    {
        /// <summary>
        /// Values are explicit and not contiguous, so casting from a plain index will not map.
        /// </summary>
        UsbComPortEmulation = 2,
        UsbHidKbw = 3,
        UsbHidPos = 5,
    }
}
