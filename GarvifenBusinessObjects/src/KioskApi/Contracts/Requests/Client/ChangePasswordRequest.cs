namespace Garvifen.BusinessObjects.KioskApi.Contracts.Requests.Client
{
    /// <summary>
    /// Password change; the new password is sent twice so both copies can be compared.
    /// </summary>
    public class ChangePasswordRequest
    {
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
        public string NewPasswordRepeat { get; set; }
    }
}
