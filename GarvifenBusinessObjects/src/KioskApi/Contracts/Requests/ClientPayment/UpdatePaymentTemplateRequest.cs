namespace Garvifen.BusinessObjects.KioskApi.Contracts.Requests.ClientPayment
{
    /// <summary>
    /// Updates one detail line of a saved template; both ids pick out the line.
    /// </summary>
    public class UpdatePaymentTemplateRequest
    {
        public int ClientTemplateDetailsId { get; set; }
        public int ClientTemplateId { get; set; }
        public int ServiceId { get; set; }
        public decimal Amount { get; set; }
        public string Data { get; set; }
    }
}
