using System;

namespace Interfaces.Device {
    /// <summary>
    /// Search manager for serial devices; it can report the last COM port used.
    /// </summary>
    public interface IComDeviceSearchManager<out T> : IDeviceSearchManager<T>, IDisposable where T :IDevice {
        /// <summary>
        /// Returns false when no port is known; lastComPort is then not meaningful.
        /// </summary>
        bool GetLastPort(out byte lastComPort);
    }
}
