namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Update
{
    /// <summary>
    /// A payment method and the PaymentMethodTypes value it belongs to.
    /// </summary>
    public class PaymentMethodType
    {
        public int PayMethodId { get; set; }

        public int PayMethodTypeId { get; set; }
    }
}
