namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.PaymentTemplate
{
    /// <summary>
    /// Payer details carried with a payment template response; only the name string is sent.
    /// </summary>
    public class PayerInfo
    {
        public string Fio { get; set; }
    }
}
