namespace Interfaces.BarcodeReader.Enums
{
    public enum EmulateALTKeypad
    {
        /// <summary>
        /// Disable is 0; modes follow as 1 to 3.
        /// </summary>
        Disable = 0,
        Mode1 = 1,
        Mode2 = 2,
        Mode3 = 3,
    }
}
