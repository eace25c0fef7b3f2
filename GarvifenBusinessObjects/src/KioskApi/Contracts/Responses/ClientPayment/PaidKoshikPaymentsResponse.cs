using Garvifen.BusinessObjects.Client;
using System.Collections.Generic;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.ClientPayment
{
    /// <summary>
    /// Returns the client's paid payment batches.
    /// </summary>
    public class PaidKoshikPaymentsResponse : BaseApiResponse
    {
        public IEnumerable<PaidPaymentBatch> PaymentBatches { get; set; }
    }
}
