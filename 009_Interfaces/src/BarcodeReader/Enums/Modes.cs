namespace Interfaces.BarcodeReader.Enums
{
    public enum Modes
    {
        /// <summary>
        /// Starts at 2, so ContinuousMode is 3.
        /// </summary>
        SenseMode = 2,
        ContinuousMode,
    }
}
