using System.Net;
using Garvifen.BusinessObjects.KioskApi.Contracts.Responses;

namespace Network.ServiceClients
{
    /// <summary>
    /// Keeps the parsed reply next to its raw text and HTTP status, so callers can check the status
    /// or body when parsing fails.
    /// </summary>
    public class ResponseContainer
    {
        public BaseApiResponse BaseResponse { get; set; }
        public string RawResponse { get; set; }
        public HttpStatusCode HttpStatusCode { get; set; }
    }
}
