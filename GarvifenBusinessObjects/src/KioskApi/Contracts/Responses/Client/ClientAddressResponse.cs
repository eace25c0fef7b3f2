using Garvifen.BusinessObjects.KioskApi.Data;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Client
{
    /// <summary>
    /// Response wrapper carrying the client's stored address.
    /// </summary>
    public class ClientAddressResponse : BaseApiResponse
    {
        public ClientAddress ClientAddress { get; set; }
    }
}
