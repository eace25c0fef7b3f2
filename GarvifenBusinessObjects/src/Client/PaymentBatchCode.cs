using System;

namespace Garvifen.BusinessObjects.Client
{
    /// <summary>
    /// Registration record for a payment batch.
    /// </summary>
    public class PaymentBatchCode
    {
        public int PaymentBatchId { get; set; } 

        public DateTime RegDate { get; set; } 
    }
}
