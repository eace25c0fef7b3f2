using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Client;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Default
{
    /// <summary>
    /// Error response preset for a missing resource, with code and message filled in at
    /// construction.
    /// </summary>
    public class NotFoundApiErrorResponse : ErrorResponse
    {
        public NotFoundApiErrorResponse()
        {
            // The numeric code is fixed to 404 and the message text is the enum member name.
            ResponseCode = (int)ApiStatusCode.NotFound;
            Message = ApiStatusCode.NotFound.ToString();
        }
    }
}
