using System.Collections.Generic;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Requests.ClientPayment
{
    /// <summary>
    /// One payment line of a template; Data holds the serialized form field values.
    /// </summary>
    public class PaymentTemplateDetails
    {
        public int ServiceId { get; set; }
        public decimal Amount { get; set; }
        public string Data { get; set; }
    }

    /// <summary>
    /// Creates a named template from its payment lines.
    /// </summary>
    public class CreatePaymentTemplateRequest
    {
        public string Name { get; set; }
        /// <summary>
        /// Starts as an empty list, so a request without lines carries no lines rather than null.
        /// </summary>
        public IEnumerable<PaymentTemplateDetails> PaymentDetails { get; set; } = new List<PaymentTemplateDetails>();
    }
}
