namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.ClientPayment
{
    /// <summary>
    /// Payment status lookup; Found is false when no payment matched.
    /// </summary>
    public class ClientPaymentStatusResponse : BaseApiResponse
    {
        public string Status { get; set; }
        public bool Found { get; set; }
    }
}
