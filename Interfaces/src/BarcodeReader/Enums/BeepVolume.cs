namespace Interfaces.BarcodeReader.Enums
{
    public enum BeepVolume
    {
        /// <summary>
        /// Members use implicit values 0 to 2 in this order.
        /// </summary>
        Loud,
        Medium,
        Low,
    }
}
