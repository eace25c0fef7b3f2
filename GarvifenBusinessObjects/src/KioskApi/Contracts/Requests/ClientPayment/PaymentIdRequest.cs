namespace Garvifen.BusinessObjects.KioskApi.Contracts.Requests.ClientPayment
{
    /// <summary>
    /// Request that names a single payment.
    /// </summary>
    public class PaymentIdRequest
    {
        public long PaymentId { get; set; }
    }
}
