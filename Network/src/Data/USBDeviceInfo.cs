using System;
using System.Linq;

namespace Network.Data
{
    /// <summary>
    /// Describes Serial Modem description parse right from device Id 
    /// worth noting resources:
    /// Device Identification Strings: http://msdn2.microsoft.com/en-us/library/ms791058.aspx
    /// Obtaining USB Device Descriptor: https://msdn.microsoft.com/en-us/library/windows/hardware/ff541230.aspx
    /// </summary>
    class USBDeviceInfo
    {
        public string VID { get; private set; }
        public string PID { get; private set; }
        public string MI { get; private set; }
        public string IdentityID { get; private set; }

        public static USBDeviceInfo Parse(string deviceIDInfo)
        {
            if(string.IsNullOrEmpty(deviceIDInfo))
            {
                return null;
            }

            // Lowercasing lets the "usb", "vid", "pid" and "mi" matches below be plain
            // case-sensitive compares.
            deviceIDInfo = deviceIDInfo.ToLowerInvariant();    //invariant as defined in USB standard

            var chunks = deviceIDInfo.Split(
                new [] { '\\' },
                StringSplitOptions.RemoveEmptyEntries);

            // Needs at least three backslash-separated parts with a "usb" bus prefix; anything
            // else returns null.
            if(chunks.Length > 2 && chunks[0] == "usb")
            {
                var info = new USBDeviceInfo();
                
                ParseDeviceID(info, chunks[1]);
                ParseDeviceIdentityID(info, chunks[2]);

                return info;
            }

            return null;
        }

        /// <summary>
        /// Splits on both '&amp;' and '_', so "vid_12d1&amp;pid_1506&amp;mi_02" becomes key/value
        /// pairs; a repeated key keeps its last value.
        /// </summary>
        private static void ParseDeviceID(USBDeviceInfo info, string deviceId)
        {
            var subChunks = deviceId.Split(
                    new[] { '&', '_' },
                    StringSplitOptions.RemoveEmptyEntries);

            // Stops one short of the end because each key takes its value from the next chunk; a
            // trailing key with no value is ignored.
            for (int i = 0; i < subChunks.Length - 1; i++)
            {
                switch (subChunks[i])
                {
                    case "vid":
                        info.VID = subChunks[i + 1];
                        break;
                    case "pid":
                        info.PID = subChunks[i + 1];
                        break;
                    case "mi":
                        info.MI = subChunks[i + 1];
                        break;
                    default:
                        continue;
                }
            }
        }

        /// manual parsing.
        private static void ParseDeviceIdentityID(USBDeviceInfo info, string identity)
        {
            // With two or more ampersands the last segment is dropped, e.g. "6&2a&0&0002" gives
            // "6&2a&0"; with one or none the whole string is kept.
            var ampersandCount = identity.ToCharArray().Count(o => o == '&');

            if(ampersandCount > 1)
            {
                var lastIndex = identity.LastIndexOf('&');

                info.IdentityID = identity.Substring(0, lastIndex);
                return;
            }
            info.IdentityID = identity;
        }
    }

}
