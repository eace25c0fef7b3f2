using System;
using Interfaces.Event;

namespace Interfaces.Device.Builders
{
    /// <summary>
    /// Shared builder contract; DeviceType and EventSource label the events it raises.
    /// </summary>
    public interface IDeviceBuilder<out T> : IDisposable where T : IDevice
    {
        DeviceType DeviceType { get; }
        EventSource EventSource { get; }
        T Device { get; }
        /// <summary>
        /// A disabled builder's device is not to be used.
        /// </summary>
        bool IsEnabled { get; }
        bool IsBusy { get; }
        void Close();
    }
}
