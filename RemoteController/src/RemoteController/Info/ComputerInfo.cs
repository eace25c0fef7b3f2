using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using Garvifen.BusinessObjects.HardwareInfo;
using log4net;

namespace RemoteController.Info
{
    /// <summary>
    /// The computer's hardware as the planned connect reports it: processors (load), memory (load,
    /// used and free) and disks, read through WMI. Where WMI can't be read (not Windows) the data
    /// is empty, and the planned connect goes on without it.
    /// </summary>
    public class ComputerInfo
    {
        private static readonly ILog Logger = LogManager.GetLogger("ComputerInfo");

        public HardwareData[] CurrentData
        {
            get
            {
                var data = new List<HardwareData>();
                try
                {
                    foreach (var cpu in Query("SELECT Name, LoadPercentage FROM Win32_Processor"))
                    {
                        data.Add(new HardwareData
                        {
                            Name = (cpu["Name"] as string)?.Trim(),
                            HardwareType = HardwareType.CPU,
                            Sensors = new[] { Sensor(SensorType.Load, "CPU Total", cpu["LoadPercentage"]) }
                        });
                    }
                    foreach (var os in Query("SELECT TotalVisibleMemorySize, FreePhysicalMemory FROM Win32_OperatingSystem"))
                    {
                        var total = Convert.ToSingle(os["TotalVisibleMemorySize"]) / 1024 / 1024;
                        var free = Convert.ToSingle(os["FreePhysicalMemory"]) / 1024 / 1024;
                        data.Add(new HardwareData
                        {
                            Name = "Generic Memory",
                            HardwareType = HardwareType.RAM,
                            Sensors = new[]
                            {
                                new SensorData { SensorType = SensorType.Load, Name = "Memory", Value = total > 0 ? (total - free) * 100 / total : (float?)null },
                                new SensorData { SensorType = SensorType.Data, Name = "Used Memory", Value = total - free },
                                new SensorData { SensorType = SensorType.Data, Name = "Available Memory", Value = free }
                            }
                        });
                    }
                    foreach (var disk in Query("SELECT Model FROM Win32_DiskDrive"))
                    {
                        data.Add(new HardwareData { Name = (disk["Model"] as string)?.Trim(), HardwareType = HardwareType.HDD, Sensors = new SensorData[0] });
                    }
                }
                catch (Exception ex)
                {
                    Logger.Warn("WMI недоступен: данные оборудования не прочитаны. " + ex.Message);
                }
                return data.ToArray();
            }
        }

        private static List<ManagementBaseObject> Query(string query)
        {
            using (var searcher = new ManagementObjectSearcher(query))
            {
                return searcher.Get().Cast<ManagementBaseObject>().ToList();
            }
        }

        private static SensorData Sensor(SensorType type, string name, object value)
        {
            return new SensorData { SensorType = type, Name = name, Value = value == null ? (float?)null : Convert.ToSingle(value) };
        }
    }
}
