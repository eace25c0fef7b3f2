using System;
using System.Linq;
using System.Management;
using log4net;

namespace Utilities
{
    /// <summary>
    /// Facts read through WMI. Where WMI can't be read (not Windows) the value is null.
    /// </summary>
    public static class WmiQuery
    {
        private static readonly ILog Logger = LogManager.GetLogger("WmiQuery");

        /// <summary>
        /// The serial number of the first physical disk that has one.
        /// </summary>
        public static string GetHddSerialNumber
        {
            get
            {
                try
                {
                    using (var searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_PhysicalMedia"))
                    {
                        return searcher.Get().Cast<ManagementObject>()
                            .Select(o => o["SerialNumber"] as string)
                            .FirstOrDefault(s => !string.IsNullOrWhiteSpace(s));
                    }
                }
                catch (Exception ex)
                {
                    Logger.Warn("WMI недоступен: серийный номер диска не прочитан. " + ex.Message);
                    return null;
                }
            }
        }
    }
}
