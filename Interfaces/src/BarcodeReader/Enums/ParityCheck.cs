namespace Interfaces.BarcodeReader.Enums
{
    public enum ParityCheck
    {
        /// <summary>
        /// None is 0; even and odd follow.
        /// </summary>
        None,
        EvenParity,
        OddParity,
    }
}
