using System;
using Interfaces.BarcodeReader.Enums;

namespace Interfaces.BarcodeReader.Events
{
	/// <summary>
	/// Carries both the new and previous status, so handlers can react to specific transitions.
	/// </summary>
	public class BarcodeReaderStatusChanged : EventArgs
	{
		public BarcodeReaderStatusChanged(DeviceStatus status, DeviceStatus old)
		{
			DeviceStatus = status;
			OldValue = old;
		}

		public DeviceStatus DeviceStatus { get; set; }
		public DeviceStatus OldValue { get; set; }
	}

	public class BarcodeReadEventArgs : EventArgs
	{
		public string Data { get; set; }
		public string BarcodeType { get; set; }
	}
}
