namespace Garvifen.BusinessObjects.Payments
{
    public static class PaymentMethodTypesIdExtensions
    {
        public static int GetId(this PaymentMethodTypes paymentMethod)
        {
            return (int) paymentMethod;
        }

        /// <summary>
        /// Because the name is Equals, this is reachable only through the static class or an
        /// explicit call; on an enum value, x.Equals(5) binds to the instance Equals(object).
        /// </summary>
        public static bool Equals(this PaymentMethodTypes paymentMethod, int payMethodTypeId)
        {
            return payMethodTypeId == GetId(paymentMethod);
        }

        /// <summary>
        /// The cast never checks the value, so an id with no matching member still yields that
        /// number as a PaymentMethodTypes.
        /// </summary>
        public static PaymentMethodTypes GetEnumPaymentMethodTypes(this int paymentMethodTypeId) {
            return (PaymentMethodTypes)paymentMethodTypeId;
        }
    }
}
