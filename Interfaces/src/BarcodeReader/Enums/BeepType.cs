namespace Interfaces.BarcodeReader.Enums
{
    public enum BeepType
    {
        /// <summary>
        /// Values are numbers, not indexes; consumers may depend on them.
        /// </summary>
        Type1 = 4800,
        Type2 = 3940,
        Type3 = 2700,
        TwentySevenHundred = Type3,
    }
}
