namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Verification
{
    /// <summary>
    /// The server's answer on verification limits.
    /// </summary>
    public class VerificationCheckDataResult
    {
    }
}
