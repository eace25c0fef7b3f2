namespace Interfaces.BarcodeReader.Enums
{
    /// <summary>
    /// Explicit values 0 to 5; keep them if members get added or reordered.
    /// </summary>
    public enum CheckCharacterVerification11Code
    {
        Disable = 0,
        OneCheckCharacterMOD11 = 1,
        TwoCheckCharactersMOD11MOD11 = 2,
        TwoCheckCharactersMOD11MOD9 = 3,
        OneCheckCharacterCom1 = 4,
        OneCheckCharacterCom2 = 5
    }
}
