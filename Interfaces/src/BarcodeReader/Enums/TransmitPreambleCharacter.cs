namespace Interfaces.BarcodeReader.Enums
{
    public enum TransmitPreambleCharacter
    {
        /// <summary>
        /// Value 1 is skipped: 0 is no preamble, 2 the system character and country code.
        /// </summary>
        NoPreamble = 0,
        SystemCharacterAndCountryCode = 2
    }
}
