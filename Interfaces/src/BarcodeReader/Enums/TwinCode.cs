namespace Interfaces.BarcodeReader.Enums
{
    public enum TwinCode
    {
        /// <summary>
        /// Implicit values 0 to 2 after the first.
        /// </summary>
        SinglePDF417Only = 0,
        TwinPDF417Only,
        BothSingleAndTwin,
    }
}
