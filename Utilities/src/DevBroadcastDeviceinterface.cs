using System;
using System.Runtime.InteropServices;

namespace Utilities
{
    /// <summary>
    /// Field order must match the native DEV_BROADCAST_DEVICEINTERFACE header; Name marks where the
    /// name starts.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct DevBroadcastDeviceinterface
    {
        public int Size;
        public int DeviceType;
        public int Reserved;
        public Guid ClassGuid;
        public short Name;
    }
}
