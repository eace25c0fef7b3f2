using System.Linq;
using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Update;
using Interfaces.ClientService;
using Interfaces.DB;
using Utilities;

namespace ClientServices.Payments
{
    /// <summary>
    /// The type of a payment method, as the server's payment method types stored in the local
    /// database give it.
    /// </summary>
    internal class PaymentMethodTypeProvider : IPaymentMethodTypeProvider
    {
        private IDBPaymentMethodManager _paymentMethodManager;
        private IDBPaymentMethodManager PaymentMethodManager => _paymentMethodManager ?? (_paymentMethodManager = DependencyManager.Resolve<IDBPaymentMethodManager>());

        /// <summary>
        /// Null when the method has no type stored.
        /// </summary>
        public PaymentMethodType GetPaymentMethodType(int payMethodId)
        {
            return PaymentMethodManager?.GetPaymentMethodTypes()?.FirstOrDefault(t => t.PayMethodId == payMethodId);
        }
    }
}
