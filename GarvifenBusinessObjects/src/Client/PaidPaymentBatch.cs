using System;

namespace Garvifen.BusinessObjects.Client
{
    /// <summary>
    /// A payment batch together with its gateway transaction date.
    /// </summary>
    public class PaidPaymentBatch
    {
        public int PaymentBatchId { get; set; }
        public DateTime GatewayTransactionDate { get; set; }
    }
}
