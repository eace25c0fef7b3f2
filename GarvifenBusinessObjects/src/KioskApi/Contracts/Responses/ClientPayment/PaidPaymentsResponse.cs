using Garvifen.BusinessObjects.Client;
using System.Collections.Generic;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.ClientPayment
{
    /// <summary>
    /// Returns the details of the client's paid payments.
    /// </summary>
    public class PaidPaymentsResponse : BaseApiResponse
    {
        public IEnumerable<ClientPaymentDetail> Payments { get; set; }
    }
}
