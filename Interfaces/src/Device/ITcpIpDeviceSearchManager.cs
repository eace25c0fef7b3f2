using System;
using Garvifen.BusinessObjects.Devices;

namespace Interfaces.Device {
    /// <summary>
    /// Search manager for network devices; it can report the last address used.
    /// </summary>
    public interface ITcpIpDeviceSearchManager<out T> : IDeviceSearchManager<T>, IDisposable where T : IDevice {
        bool GetLastDeviceAddress(out DeviceAddress lastAddress);
    }
}
