namespace Interfaces.BarcodeReader.Enums
{
    public enum DecodingArea
    {
        /// <summary>
        /// Names an edge; implicit values 0 to 3 in this order.
        /// </summary>
        Top,
        Bottom,
        Left,
        Right,
    }
}
