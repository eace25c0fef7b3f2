namespace Interfaces.BarcodeReader.Enums
{
    public enum Illumination
    {
        /// <summary>
        /// Implicit values 0 to 2 in this order.
        /// </summary>
        OFF,
        Normal,
        AlwaysOn,
    }
}
