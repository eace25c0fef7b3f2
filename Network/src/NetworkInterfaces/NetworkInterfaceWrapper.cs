using System;
using Interfaces.Network;

namespace Network.NetworkInterfaces
{
    /// <summary>
    /// Wraps an interface with the ranking and connection state used when choosing between
    /// connections; ordering compares Priority only.
    /// </summary>
    internal sealed class NetworkInterfaceWrapper : INetworkInterfaceWrapper
    {
        public NetworkInterfaceWrapper(INetworkInterface netInterface)
        {
            Interface = netInterface;
        }

        public INetworkInterface Interface { get; private set; }
        public int Priority { get; set; }
        public bool IsConnected { get; set; }

        /// <summary>
        /// The flag is cleared before the call, so it reads false even when the underlying
        /// disconnect fails.
        /// </summary>
        public bool Disconnect()
        {
            IsConnected = false;
            return Interface.Disconnect();
        }

        public bool Connect() => Interface.Connect();

        /// <summary>
        /// Ascending by Priority; a null argument throws.
        /// </summary>
        public int CompareTo(INetworkInterfaceWrapper other) => Priority.CompareTo(other.Priority);

        public long TrafficUsage => Interface.CurrentTrafficUsage;

        public override string ToString() => $"{Interface}, Priority: {Priority}, Connected: {IsConnected}";
    }
}
