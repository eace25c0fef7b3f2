using Interfaces.ClientService;
using Garvifen.BusinessObjects.Payments;


namespace Utilities.ExtensionHelpers
{
	public static class PaymentMethodExtensions
	{
		private static IPaymentMethodTypeProvider _paymentMethodTypeProvider;
		/// <summary>
		/// Resolved on first use and cached for the process; a null result is not cached, so
		/// resolution is retried on the next access.
		/// </summary>
		public static IPaymentMethodTypeProvider PaymentMethodTypeProvider => _paymentMethodTypeProvider ?? (_paymentMethodTypeProvider = DependencyManager.Resolve<IPaymentMethodTypeProvider>());

		public static PaymentMethodTypes? Type(this PaymentMethod paymentMethod)
		{
			// Null when the provider knows no type for this method; the enum cast is applied only
			// to a non-null id.
			return (PaymentMethodTypes?)PaymentMethodTypeProvider.GetPaymentMethodType((int)paymentMethod)?.PayMethodTypeId;
		}

		public static int? PayMethodType(this int paymentMethod)
		{
			return PaymentMethodTypeProvider.GetPaymentMethodType(paymentMethod)?.PayMethodTypeId;
		}
	}
}
