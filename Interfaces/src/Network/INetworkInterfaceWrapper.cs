using System;

namespace Interfaces.Network {
    /// <summary>
    /// Comparable, so a list of wrappers can be ordered, as Reorder does by priority.
    /// </summary>
    public interface INetworkInterfaceWrapper  : IComparable<INetworkInterfaceWrapper> {
        INetworkInterface Interface { get; }
        int Priority { get; set; }
        bool IsConnected { get; set; }
        long TrafficUsage { get; }
        bool Disconnect();
        bool Connect();
    }
}
