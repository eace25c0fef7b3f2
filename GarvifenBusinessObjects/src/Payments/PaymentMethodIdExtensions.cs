using System;

namespace Garvifen.BusinessObjects.Payments
{
    public static class PaymentMethodIdExtensions
    {
        public static int GetId(this PaymentMethod paymentMethod) {
            return (int)paymentMethod;
        }

        public static bool IsEqual(this PaymentMethod paymentMethod, int payMethodId) {
            return payMethodId == GetId(paymentMethod);
        }

        /// <summary>
        /// Ids with no defined member fall back to NotSpecified.
        /// </summary>
        public static PaymentMethod GetEnumPayMethod(this int paymentMethodId) {
            return Enum.IsDefined(typeof(PaymentMethod), paymentMethodId)
                ? (PaymentMethod)paymentMethodId
                : PaymentMethod.NotSpecified;
        }

        /// <summary>
        /// Unlike GetEnumPayMethod, undefined ids pass through unchecked.
        /// </summary>
        public static PaymentMethod GetPayMethodById(this int paymentMethodId) {
            return (PaymentMethod)paymentMethodId;
        }
    }
}
