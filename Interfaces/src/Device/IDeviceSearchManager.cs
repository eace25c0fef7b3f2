using System;


namespace Interfaces.Device {
	/// <summary>
	/// Finds a device of type T and holds it; IsBusy is set while the work runs.
	/// </summary>
	public interface IDeviceSearchManager<out T> :IDisposable where T :IDevice {
		/// <summary>
		/// With needPing set, the device is also pinged after it is opened.
		/// </summary>
		bool Open(bool needPing=false);
		void Close();
        bool Search();
        void CheckDevice();
        T Device { get; }
        bool IsBusy { get; }
	}
}
