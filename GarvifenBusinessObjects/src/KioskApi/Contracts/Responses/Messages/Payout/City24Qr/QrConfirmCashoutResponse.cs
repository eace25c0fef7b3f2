using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages.Base;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages.Payout.City24Qr
{
    /// <summary>
    /// Reply to a QR cashout confirmation, saying whether the payout may proceed.
    /// </summary>
    public class QrConfirmCashoutResponse : BasePushResponse
    {
        /// <summary>
        /// The payout goes ahead only when this is true; the message explains a refusal.
        /// </summary>
        public bool PayoutAllowed { get; set; }
        public string Message { get; set; }
        public bool IsErrorMessage { get; set; }
    }
}
