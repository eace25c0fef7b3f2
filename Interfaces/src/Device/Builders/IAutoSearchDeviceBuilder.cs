using System;

namespace Interfaces.Device.Builders
{
    /// <summary>
    /// Builder that locates its device with no port or address given.
    /// </summary>
    public interface IAutoSearchDeviceBuilder<out T> : IDeviceBuilder<T>, IDisposable where T : IDevice
    {
        bool Open();
    }

}
