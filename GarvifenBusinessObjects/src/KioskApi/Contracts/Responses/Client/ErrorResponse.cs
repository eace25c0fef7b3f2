namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Client
{
    /// <summary>
    /// Base for error responses; adds a text message to the common response fields.
    /// </summary>
    public class ErrorResponse : BaseApiResponse
    {
        public string Message { get; set; }
    }
}
