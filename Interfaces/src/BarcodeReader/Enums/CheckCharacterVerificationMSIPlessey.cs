namespace Interfaces.BarcodeReader.Enums
{
    /// <summary>
    /// Explicit values 0 to 3 give the MOD10-based check modes.
    /// </summary>
    public enum CheckCharacterVerificationMSIPlessey
    {
        Disable = 0,
        OneCheckCharacterMOD10 = 1,
        TwoCheckCharactersMOD10MOD10 = 2,
        TwoCheckCharactersMOD10MOD11 = 3,
    }
}
