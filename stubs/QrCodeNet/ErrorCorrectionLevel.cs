// Stand-in for the QR-code library the printer settings name (not served by any registry): only
// its error-correction levels, which the settings store.
namespace Gma.QrCodeNet.Encoding
{
    public enum ErrorCorrectionLevel
    {
        L,
        M,
        Q,
        H
    }
}
