namespace Garvifen.BusinessObjects.KioskApi.Contracts.Requests.Client
{
    /// <summary>
    /// Request that carries only a phone number.
    /// </summary>
    public class PhoneNumberRequest
    {
        public string PhoneNumber { get; set; }
    }
}
