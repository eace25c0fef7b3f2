namespace Interfaces.BarcodeReader.Enums
{
    public enum Protocol
    {
        /// <summary>
        /// Only one protocol is listed; Nlscan is 0.
        /// </summary>
        Nlscan = 0
    }    
}
