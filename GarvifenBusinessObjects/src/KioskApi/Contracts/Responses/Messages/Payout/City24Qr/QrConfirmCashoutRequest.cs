using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages.Base;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages.Payout.City24Qr
{
    /// <summary>
    /// Request to confirm a QR cash payout; the identifier is optional.
    /// </summary>
    public class QrConfirmCashoutRequest : BasePushRequest
    {
        public int? NcpId { get; set; }
    }
}
