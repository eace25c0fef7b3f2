namespace Interfaces.BarcodeReader.Enums
{
    public enum ISBNFormat
    {
        /// <summary>
        /// ISBN13 is 0 and ISBN10 is 1, not digit counts.
        /// </summary>
        ISBN13 = 0,
        ISBN10 = 1
    }
}
