using Garvifen.BusinessObjects.KioskApi.Data;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Client
{
    /// <summary>
    /// Response wrapper carrying the client's profile data.
    /// </summary>
    public class ClientResponse : BaseApiResponse
    {
        public ClientData ClientData { get; set; }
    }
}
