using Garvifen.BusinessObjects.KioskApi.Data;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Client
{
    /// <summary>
    /// Response wrapper carrying the client's passport data.
    /// </summary>
    public class ClientPassportResponse : BaseApiResponse
    {
        public ClientPassport ClientPassport { get; set; }
    }
}
