using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Verification;
using Garvifen.BusinessObjects.Payments;
using System.Collections.Generic;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.ClientPayment
{
    /// <summary>
    /// Payments returned along with the result of the client's verification check.
    /// </summary>
    public class PaymentsResponse : BaseApiResponse
    {
        public List<Payment> Payments { get; set; }
        /// <summary>
        /// Verification outcome that goes with these payments.
        /// </summary>
        public VerificationCheckDataResult Verification { get; set; }
    }
}
