using System;

namespace Interfaces.Network.Event
{
    public class NetworkInterfaceEventArgs : EventArgs
    {
    }

    public class NetworkAddressEventArgs : EventArgs
    {
    }
}
