namespace Interfaces.PosTerminal
{
    using Device;
    using Interfaces.PosTerminal.Events;
    using Interfaces.PosTerminal.Models;
    using System;

    /// <summary>
    /// Low-level card terminal device, opened either through a COM port or over the network.
    /// </summary>
    public interface IPosTerminal : IDevice, IDisposable
    {
        PaymentOperationResult Purchase(decimal sum, decimal commissionSum, byte merchantId);

        bool CheckConnection(int timeout);

        void Abort();

        event EventHandler<PaymentStateEventArgs> PaymentStateChanged;

        bool Settlement(byte? merchantId);

        bool UpdateFirmware();

        PaymentOperationResult Confirm(PaymentInfo paymentInfo);

        bool IsBusy { get; }

        /// <summary>
        /// Marks that a payment is in progress; pair it with UnsetPaymentOperation on every path.
        /// </summary>
        void SetPaymentOperation();

        void UnsetPaymentOperation();

        /// <summary>
        /// The port is a byte, so it must lie between 0 and 255.
        /// </summary>
        bool Open(byte comPort, bool needPing = false);

        bool Open(string ipAddress, string port, bool needPing = false);

        bool Ping();

        DeviceType DeviceType { get; }
    }
}
