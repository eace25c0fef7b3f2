namespace Garvifen.BusinessObjects.KioskApi.Contracts.Requests.ClientPayment
{
    /// <summary>
    /// Request that names a template; IsMultiple asks for a multi-payment template.
    /// </summary>
    public class PaymentTemplateIdRequest
    {
        public int PaymentTemplateId { get; set; }
        public bool IsMultiple { get; set; }
    }
}
