namespace Interfaces.PosTerminal
{
    using Interfaces.PosTerminal.Events;
    using Interfaces.PosTerminal.Models;
    using System;

    /// <summary>
    /// Higher-level wrapper over the card terminal for a single payment. Wait until IsBusy is false
    /// before starting a new operation.
    /// </summary>
    public interface IPosPaymentManager : IDisposable
    {
        bool IsBusy { get; }
        string LastSerial { get; }
        bool Ping();
        bool Activate();
        bool Deactivate();
        void Abort();
        /// <summary>
        /// merchantId picks the terminal merchant; commissionSum is passed apart from sum.
        /// </summary>
        PaymentOperationResult Purchase(decimal sum, decimal commissionSum, byte merchantId);
        /// <summary>
        /// Second step after Purchase, using the PaymentInfo that Purchase returned.
        /// </summary>
        PaymentOperationResult Confirm(PaymentInfo paymentInfo);
        event EventHandler<PaymentStateEventArgs> PaymentStateChanged;
        bool CheckConnection();
        bool UpdateFirmware();
        bool Open(bool isOpenForPayment = false, bool needPing = false);
        string GetModel();
        string GetSerial();
    }
}
