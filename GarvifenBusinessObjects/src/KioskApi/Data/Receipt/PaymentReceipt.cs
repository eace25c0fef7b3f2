namespace Garvifen.BusinessObjects.KioskApi.Data.Receipt
{
    /// <summary>
    /// A receipt of a payment.
    /// </summary>
    public class PaymentReceipt
    {
    }
}
