using Interfaces.PosTerminal;
using Garvifen.BusinessObjects.PR;

namespace Utilities
{
    public static class PaymentProcessing
    {
        private static readonly IPosPaymentManager PosPaymentManager;

        /// <summary>
        /// Resolved once per process; a null result is tolerated later by IsBusy.
        /// </summary>
        static PaymentProcessing()
        {
            PosPaymentManager = DependencyManager.Resolve<IPosPaymentManager>();
            PaymentReceiverState = PrState.Unknown;
        }

        public static PrState PaymentReceiverState { get; set; }

        /// <summary>
        /// Any receiver state other than Unknown, Ok or Standing counts as busy. In those three
        /// states the POS manager decides, and a missing manager counts as not busy.
        /// </summary>
        public static bool IsBusy
        {
            get
            {
                if (PaymentReceiverState == PrState.Unknown || PaymentReceiverState == PrState.Ok ||
                    PaymentReceiverState == PrState.Standing)
                {
                    return PosPaymentManager?.IsBusy ?? false;
                }

                return true;
            }
        }
    }
}
