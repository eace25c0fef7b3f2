namespace Interfaces.BarcodeReader.Enums
{
    public enum ImageFlipping
    {
        /// <summary>
        /// Implicit values 0 to 3 in this order.
        /// </summary>
        DoNotFlip,
        FlipVertically,
        FlipHorizontally,
        FlipHorizontallyAndVertically,
    }
}
