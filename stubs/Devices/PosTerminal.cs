// Stand-in for the card (POS) terminal (no hardware here) and for the search that finds it: the
// terminal is found when DeviceInputs has a "PosTerminal" entry, and reports the serial number
// given there. It takes no payments; members nothing calls throw
// NotSupportedException.
using System;
using Interfaces.Device;
using Interfaces.PosTerminal;
using Interfaces.PosTerminal.Events;
using Interfaces.PosTerminal.Models;

namespace Devices
{
    public class PosTerminal : IPosTerminal
    {
        private string _serial;

        public event EventHandler<PaymentStateEventArgs> PaymentStateChanged;

        public bool IsInitialized { get; private set; }
        public bool? ІsFound { get; set; }
        public bool IsBusy => false;

        /// <summary>
        /// Opens the link to the terminal; false when it is not connected.
        /// </summary>
        internal bool Connect()
        {
            var inputs = DeviceInputs.Of("PosTerminal");
            IsInitialized = inputs != null;
            _serial = (string)inputs?["SerialNumber"];
            return IsInitialized;
        }

        public string GetSerial() => IsInitialized ? _serial : null;
        public void Close() => IsInitialized = false;
        public void Dispose() => Close();

        public DeviceType DeviceType => throw new NotSupportedException();
        public string GetModel() => throw new NotSupportedException();
        public void SetPaymentOperation() => throw new NotSupportedException();
        public void UnsetPaymentOperation() => throw new NotSupportedException();
        public PaymentOperationResult Purchase(decimal sum, decimal commissionSum, byte merchantId) => throw new NotSupportedException();
        public bool CheckConnection(int timeout) => throw new NotSupportedException();
        public void Abort() => throw new NotSupportedException();
        public bool Settlement(byte? merchantId) => throw new NotSupportedException();
        public bool UpdateFirmware() => throw new NotSupportedException();
        public PaymentOperationResult Confirm(PaymentInfo paymentInfo) => throw new NotSupportedException();
        public bool Open(byte comPort, bool needPing = false) => throw new NotSupportedException();
        public bool Open(string ipAddress, string port, bool needPing = false) => throw new NotSupportedException();
        public bool Ping() => throw new NotSupportedException();
    }

    /// <summary>
    /// Finds the stand-in terminal and keeps it as Device.
    /// </summary>
    public class PosTerminalSearchManager : IDeviceSearchManager<IPosTerminal>
    {
        private PosTerminal _terminal;

        public IPosTerminal Device => _terminal;
        public bool IsBusy => false;

        public bool Search()
        {
            var terminal = new PosTerminal();
            _terminal = terminal.Connect() ? terminal : null;
            return _terminal != null;
        }

        /// <summary>
        /// Opens the terminal found before; false when none was found or it is gone.
        /// </summary>
        public bool Open(bool needPing = false) => _terminal != null && _terminal.Connect();

        public void Close() => _terminal?.Close();
        public void Dispose() => Close();
        public void CheckDevice() => throw new NotSupportedException();
    }
}
