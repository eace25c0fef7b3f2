using Garvifen.BusinessObjects.Client;
using System.Collections;
using System.Collections.Generic;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.ClientPayment
{
    /// <summary>
    /// Returns the codes of the client's payment batches.
    /// </summary>
    public class KoshikCodesResponse : BaseApiResponse
    {
        public IEnumerable<PaymentBatchCode> PaymentBatchCodes { get; set; }
    }
}
