using System;

namespace Interfaces.Device.CoinAcceptor
{
    public class CoinAcceptorCoinEventArgs : EventArgs
    {
    }

    public class CoinAcceptorErrorEventArgs : EventArgs
    {
    }
}
