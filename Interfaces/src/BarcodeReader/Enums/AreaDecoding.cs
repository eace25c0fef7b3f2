namespace Interfaces.BarcodeReader.Enums
{
    /// <summary>
    /// Selects whether the whole image or only a set area is decoded.
    /// </summary>
    public enum AreaDecoding
    {
        WholeAreaDecoding = 0,
        SpecificAreaDecoding
    }
}
