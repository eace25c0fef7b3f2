using System;

namespace Interfaces.Device.Builders {
    /// <summary>
    /// Builder for a device on a COM port given as a byte number.
    /// </summary>
    public interface IComPortDeviceBuilder<out T> : IDeviceBuilder<T>, IDisposable where T : IDevice {

        /// <summary>
        /// Called when the serial number, model or port of the device changes.
        /// </summary>
        void HandleDeviceChanged(string serial, string model, string comPort);
        bool Open(byte comPort, bool needPing = false);

    }
}
