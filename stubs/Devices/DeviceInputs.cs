// Stand-in devices (there is no hardware here): what each device would report about itself is
// read from a JSON file, by default devices.json beside the program, one object per device:
//   { "CashValidator": { "Type": "ITL", "SerialNumber": "...", "PartNumber": "...", "Payout": true },
//     "PosTerminal": { "SerialNumber": "..." } }
// A device the file leaves out is not connected. The file is read each time a device is
// identified or opened, so a change takes effect on the next open.
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace Devices
{
    public static class DeviceInputs
    {
        public static string FilePath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "devices.json");

        /// <summary>
        /// The device's entry; null when the file or the entry is missing.
        /// </summary>
        public static JObject Of(string device)
        {
            if (!File.Exists(FilePath))
                return null;
            return JObject.Parse(File.ReadAllText(FilePath))[device] as JObject;
        }
    }
}
