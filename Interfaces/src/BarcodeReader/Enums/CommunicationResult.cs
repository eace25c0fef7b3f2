namespace Interfaces.BarcodeReader.Enums
{
    /// <summary>
    /// Outcome of one command exchange with the reader.
    /// </summary>
    public enum CommunicationResult
    {
        SendError,
        Support,
        Unsupport,
        OutOfRange,
        UnknownResult
    }    
}
