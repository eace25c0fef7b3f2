using System.Collections.Generic;
using Garvifen.BusinessObjects.Client;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.ClientPaymentTemplate
{

    /// <summary>
    /// Returns every payment template saved by the client.
    /// </summary>
    public class GetAllPaymentTemplatesResponse : BaseApiResponse
    {
        public IEnumerable<ClientTemplate> ClientTemplates { get; set; }
    }

    /// <summary>
    /// Paged template listing: Rows is the count and each dictionary is one template.
    /// </summary>
    public class PaymentTemplateInfo
    {
        public int Rows { get; set; }
        public IEnumerable<Dictionary<string, string>> PaymentTemplatesInfo { get; set; }
    }
}
