namespace Garvifen.BusinessObjects.KioskApi.Contracts.Requests.Client
{
    /// <summary>
    /// Login credentials: the phone number acts as the login.
    /// </summary>
    public class LoginRequest
    {
        public string PhoneNumber { get; set; }
        public string Password { get; set; }
    }
}
