using System;

namespace Interfaces.Device.CoinAcceptor
{
    /// <summary>
    /// Coin acceptor; accepted coins are raised through events.
    /// </summary>
    public interface ICoinAcceptor : IDevice,IDisposable
    {
        bool EnableReceive();

        bool DisableReceive();

        /// <summary>
        /// Sets the largest coin value the device will take.
        /// </summary>
        void SetMaxNominal(decimal maxValue);

        /// <summary>
        /// True while the device is refusing coins.
        /// </summary>
        bool IsInhibiting { get; }

        event EventHandler<CoinAcceptorCoinEventArgs> CoinAccepted;

        event EventHandler<CoinAcceptorErrorEventArgs> ErrorMessageAccepted;

        bool Ping();

        /// <summary>
        /// Takes the COM port as a byte number.
        /// </summary>
        bool Open(byte comPort);
    }
}
