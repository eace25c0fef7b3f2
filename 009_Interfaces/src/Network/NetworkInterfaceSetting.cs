using System.ComponentModel;

namespace Interfaces.Network
{
    /// <summary>
    /// A network link and its priority.
    /// </summary>
    public class NetworkInterfaceSetting : INetworkInterfaceSetting
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private string _name;
        private int _priority;

        public string Name
        {
            get { return _name; }
            set { _name = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Name))); }
        }

        public int Priority
        {
            get { return _priority; }
            set { _priority = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Priority))); }
        }
    }
}
