using Garvifen.BusinessObjects.Payments;
namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.ClientPayment
{
    /// <summary>
    /// Response carrying a single payment with its current state.
    /// </summary>
    public class PaymentStatusResponse : BaseApiResponse
    {
        public Payment Payment { get; set; }
    }
}
