namespace Interfaces.BarcodeReader.Enums
{
    public enum DataBits
    {
        /// <summary>
        /// Eight data bits is 0 and seven is 1, not the bit count.
        /// </summary>
        EightDataBits = 0,
        SevenDataBits = 1,
    }
}
