namespace Interfaces.BarcodeReader.Enums
{
    public enum Modes
    {
        /// <summary>
        /// Starts at 2, so ContinuousMode is 3.
        /// </summary>
        SingleTriggerMode = 0,
        SenseMode = 2,
        ContinuousMode,
    }
}
