using System;
using System.Collections.Generic;
using System.ComponentModel;
using ClientServices.Annotations;
using Garvifen.BusinessObjects.Payments;
using Interfaces.ClientService;

namespace ClientServices.Providers
{
    /// <summary>
    /// The refund the client asks for in this session: the payment, the phone the one-time code goes
    /// to, the code and the payments refunded.
    /// </summary>
    internal class RefundContext : IRefundContext
    {
        private long _payId;
        private string _phoneNumber;
        private string _otpCode;
        private byte _genOtpAttempts;
        private List<Payment> _refundedPayments;

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public long PayId
        {
            get { return _payId; }
            set { _payId = value; NotifyPropertyChanged(nameof(PayId)); }
        }

        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set { _phoneNumber = value; NotifyPropertyChanged(nameof(PhoneNumber)); }
        }

        public string OtpCode
        {
            get { return _otpCode; }
            set { _otpCode = value; NotifyPropertyChanged(nameof(OtpCode)); }
        }

        public byte GenOtpAttempts
        {
            get { return _genOtpAttempts; }
            set { _genOtpAttempts = value; NotifyPropertyChanged(nameof(GenOtpAttempts)); }
        }

        public List<Payment> RefundedPayments
        {
            get { return _refundedPayments; }
            set { _refundedPayments = value; NotifyPropertyChanged(nameof(RefundedPayments)); }
        }

        public bool CanGenerateOtp() => throw new NotSupportedException();

        public void Clear()
        {
            PayId = 0;
            PhoneNumber = null;
            OtpCode = null;
            GenOtpAttempts = 0;
            RefundedPayments = null;
        }
    }
}
