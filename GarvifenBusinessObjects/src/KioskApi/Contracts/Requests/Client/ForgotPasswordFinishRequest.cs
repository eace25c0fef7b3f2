namespace Garvifen.BusinessObjects.KioskApi.Contracts.Requests.Client
{
    /// <summary>
    /// Completes password recovery with the code the client received.
    /// </summary>
    public class ForgotPasswordFinishRequest
    {
        public string VerificationCode { get; set; }
    }
}
