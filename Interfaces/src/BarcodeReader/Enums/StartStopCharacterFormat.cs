namespace Interfaces.BarcodeReader.Enums
{
    public enum StartStopCharacterFormat
    {
        /// <summary>
        /// Explicit values 0 to 3.
        /// </summary>
        ABCDABCD = 0,
        ABCDTNE = 1,
        Uppercase = 2,
        Lowercase = 3
    }
}
