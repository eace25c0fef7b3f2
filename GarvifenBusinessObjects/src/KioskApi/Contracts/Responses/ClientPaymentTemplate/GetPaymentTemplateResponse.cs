using Garvifen.BusinessObjects.Client;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.ClientPaymentTemplate
{

    /// <summary>
    /// Returns a single saved payment template.
    /// </summary>
    public class GetPaymentTemplateResponse : BaseApiResponse
    {
        public ClientTemplate ClientTemplate { get; set; }
    }
}
