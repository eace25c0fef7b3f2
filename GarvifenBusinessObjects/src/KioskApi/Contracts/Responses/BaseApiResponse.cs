namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses
{
    /// <summary>
    /// Base of the kiosk API responses; ResponseCode is the API's own code, not the HTTP status.
    /// </summary>
    public class BaseApiResponse
    {
        public int ResponseCode { get; set; }
    }
}
