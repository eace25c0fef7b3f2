using System.Collections.Generic;
using System.ComponentModel;
using Garvifen.BusinessObjects.Payments;

namespace Interfaces.ClientService
{
    /// <summary>
    /// Notifies on property changes for binding.
    /// </summary>
    public interface IRefundContext : INotifyPropertyChanged
    {
        long PayId { get; set; }
        string PhoneNumber { get; set; }
        string OtpCode { get; set; }
        /// <summary>
        /// A byte, so the count stays within 0 to 255; CanGenerateOtp decides if another OTP is
        /// allowed.
        /// </summary>
        byte GenOtpAttempts { get; set; }
        List<Payment> RefundedPayments { get; set; }

        bool CanGenerateOtp();
        void Clear();
    }
}
