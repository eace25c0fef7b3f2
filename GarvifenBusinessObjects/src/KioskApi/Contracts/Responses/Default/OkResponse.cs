namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Default
{
    /// <summary>
    /// Success response whose only content is the preset response code.
    /// </summary>
    public class OkResponse : BaseApiResponse
    {
        public OkResponse()
        {
            // Success uses code 100 here; callers check this value rather than an HTTP status.
            ResponseCode = (int)ApiStatusCode.Ok;
        }
    }
}
