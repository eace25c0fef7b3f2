namespace Interfaces.BarcodeReader.Enums
{
    public enum Sensitivity
    {
        /// <summary>
        /// Values fall as sensitivity rises, so comparisons between members run backwards.
        /// </summary>
        Low = 14,
        Medium = 8,
        Eight = Medium,
        High = 5,
        Enhanced = 2,
    }
}
