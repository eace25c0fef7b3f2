namespace Interfaces.BarcodeReader.Enums
{
    /// <summary>
    /// Shared check-digit modes; implicit values 0 to 2 follow this order.
    /// </summary>
    public enum CheckCharacterVerification
    {
        Disable,
        DoNotTransmitCheckCharacterAfterVerification,
        TransmitCheckCharacterAfterVerification,
    }
}
