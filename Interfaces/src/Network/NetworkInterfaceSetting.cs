using System.ComponentModel;

namespace Interfaces.Network
{
    /// <summary>
    /// A network link and its priority.
    /// </summary>
    public class NetworkInterfaceSetting : INetworkInterfaceSetting
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; set; }

        public int Priority { get; set; }
    }
}
