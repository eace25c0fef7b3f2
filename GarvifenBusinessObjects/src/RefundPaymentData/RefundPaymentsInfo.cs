using System.Collections.Generic;

namespace Garvifen.BusinessObjects.RefundPaymentData
{
    public class RefundPaymentsRequest
    {
        public long PayId { get; set; }
        public string PhoneNumber { get; set; }
        public int KioskId { get; set; }
    }

    public class RefundPaymentsResponse : BaseRefundResponse
    {
        public RefundPaymentsResponse() { }
        /// <summary>
        /// ConfirmMethod defaults to Unknown when it is not passed.
        /// </summary>
        public RefundPaymentsResponse(bool result = false, string error = null, string errorMessage = null, RefundConfirmOtpMehtod confirmMethod = RefundConfirmOtpMehtod.Unknown)
            : base(result, error, errorMessage)
        {
            this.ConfirmMethod = confirmMethod;
        }
        public RefundConfirmOtpMehtod ConfirmMethod { get; set; }
    }

    /// <summary>
    /// This carries the one-time code that confirms the refund started by RefundPaymentsRequest for
    /// the same PayId, kiosk and phone.
    /// </summary>
    public class RefundSmsConfirmRequest
    {
        public long PayId { get; set; }
        public int KioskId { get; set; }
        public string PhoneNumber { get; set; }
        public string OtpCode { get; set; }
    }

    public class RefundSmsConfirmResponse : BaseRefundResponse
    {
        public RefundSmsConfirmResponse() { }
        public RefundSmsConfirmResponse(bool result = false, string error = null, string errorMessage = null)
            : base(result, error, errorMessage)
        { }
        /// <summary>
        /// This stays null unless it is set; the constructors never fill it.
        /// </summary>
        public List<RefundPayment> RefundedPayments { get; set; }
    }

    /// <summary>
    /// RefundId and PayId tie each refund to the payment it reverses.
    /// </summary>
    public class RefundPayment
    {
        public long PayId { get; set; }
        public long RefundId { get; set; }
        public string Receipt { get; set; }
    }
}
