using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using Interfaces.Network.Enums;

namespace Interfaces.Network
{
    /// <summary>
    /// Network link, either physical or RAS; the modem members apply to modem links.
    /// </summary>
    public interface INetworkInterface
    {
        bool IsRasInterface { get; }
        NetworkInterface PhysicalInterface { get; }
        string UnicastIP { get; }
        IEnumerable<string> DnsAdresses { get; }
        string GatewayIP { get; }
        NetworkStatus Status { get; }
        InterfaceType Type { get;}
        string FullName { get; }
        string SerialNumber { get; }
        string Description { get; }
        string Info { get; }
        string Name { get; }
        string Balance { get; }
        string PhoneNumber { get; }
        /// <summary>
        /// Modem signal level.
        /// </summary>
        int SignalQuality { get; }
        string LocationData { get; }
        long CurrentTrafficUsage { get; }
        /// <summary>
        /// Turns on live data from the link.
        /// </summary>
        bool ProvideRealtimeData { get; set; }

        string OperatorName { get; }

        /// <summary>
        /// Initialize and Uninitialize are meant to be called as a pair.
        /// </summary>
        void Initialize();

        void Uninitialize();

        bool Connect();

        bool Reconnect();

        bool Disconnect();

        bool DeviceIsPresent { get; }

        NetworkInterfaceType NetworkInterfaceType { get; }

        void OnDisconnected();
        /// <summary>
        /// Keeps the link open rather than letting it close.
        /// </summary>
        void DoNotCloseConnection();
    }
}
