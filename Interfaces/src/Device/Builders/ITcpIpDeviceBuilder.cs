using System;

namespace Interfaces.Device.Builders {
    /// <summary>
    /// Builder for a device reached by IP address; the port is passed as a string.
    /// </summary>
    public interface ITcpIpDeviceBuilder<out T> : IDeviceBuilder<T>, IDisposable where T : IDevice {
        bool Open(string ipAddress, string port, bool needPing = false);
        void HandleDeviceChanged(string serial, string model, string addres);
    }
}
