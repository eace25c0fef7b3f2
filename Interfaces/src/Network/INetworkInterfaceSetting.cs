using System.ComponentModel;

namespace Interfaces.Network
{
    /// <summary>
    /// Name and priority of a network link; raises PropertyChanged when either changes.
    /// </summary>
    public interface INetworkInterfaceSetting:INotifyPropertyChanged
    {
        string Name { get; set; }
        /// <summary>
        /// Used to order the links.
        /// </summary>
        int Priority { get; set; }
    }

}
