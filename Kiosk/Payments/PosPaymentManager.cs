using System;
using Interfaces.Device;
using Interfaces.PosTerminal;
using Interfaces.PosTerminal.Events;
using Interfaces.PosTerminal.Models;
using log4net;
using Utilities;

namespace Kiosk.Payments
{
    /// <summary>
    /// The card terminal as the program uses it: found through the terminal search
    /// (IDeviceSearchManager of IPosTerminal), remembering the serial number it last reported.
    /// There is one instance for the whole program, so Dispose only closes the link to the
    /// terminal; the next call opens it again. Members no part calls throw NotSupportedException.
    /// </summary>
    internal class PosPaymentManager : IPosPaymentManager
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(PosPaymentManager));

        private IDeviceSearchManager<IPosTerminal> _terminals;

        private IDeviceSearchManager<IPosTerminal> Terminals =>
            _terminals ?? (_terminals = DependencyManager.Resolve<IDeviceSearchManager<IPosTerminal>>());

        public event EventHandler<PaymentStateEventArgs> PaymentStateChanged;

        public string LastSerial { get; private set; }

        public bool IsBusy => Terminals != null && (Terminals.IsBusy || Terminals.Device?.IsBusy == true);

        /// <summary>
        /// Opens the terminal found before, or searches for it; false when there is none.
        /// </summary>
        public bool Open(bool isOpenForPayment = false, bool needPing = false)
        {
            if (Terminals == null || !(Terminals.Open(needPing) || Terminals.Search()))
            {
                Logger.Warn("POS-термінал не знайдено");
                return false;
            }
            LastSerial = Terminals.Device.GetSerial();
            return true;
        }

        /// <summary>
        /// The serial number of the connected terminal; null when none is connected.
        /// </summary>
        public string GetSerial() => Open() ? LastSerial : null;

        public void Dispose() => Terminals?.Close();

        public bool Ping() => throw new NotSupportedException();
        public bool Activate() => throw new NotSupportedException();
        public bool Deactivate() => throw new NotSupportedException();
        public void Abort() => throw new NotSupportedException();
        public PaymentOperationResult Purchase(decimal sum, decimal commissionSum, byte merchantId) => throw new NotSupportedException();
        public PaymentOperationResult Confirm(PaymentInfo paymentInfo) => throw new NotSupportedException();
        public bool CheckConnection() => throw new NotSupportedException();
        public bool UpdateFirmware() => throw new NotSupportedException();
        public string GetModel() => throw new NotSupportedException();
    }
}
