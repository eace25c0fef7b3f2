namespace Interfaces.BarcodeReader.Enums
{
    public enum StopBits
    {
        /// <summary>
        /// One stop bit is 0 and two is 1, not the bit count.
        /// </summary>
        OneStopBit = 0,
        TwoStopBit = 1,
    }
}
