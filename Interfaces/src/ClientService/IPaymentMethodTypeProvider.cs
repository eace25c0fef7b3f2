using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Update;

namespace Interfaces.ClientService
{
    /// <summary>
    /// Maps a payment method id to its type.
    /// </summary>
    public interface IPaymentMethodTypeProvider
    {
        PaymentMethodType GetPaymentMethodType(int payMethodId);
    }
}
