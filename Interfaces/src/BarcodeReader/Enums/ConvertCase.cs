namespace Interfaces.BarcodeReader.Enums
{
    public enum ConvertCase
    {
        /// <summary>
        /// Explicit values 0 to 2; reordering members keeps them.
        /// </summary>
        NoCaseConversion = 0,
        ConvertAllToUpperCase = 1,
        ConvertAllToLowerCase = 2,
    }
}
