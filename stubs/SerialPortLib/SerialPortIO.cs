// Stand-in for the serial-port library the kiosk uses (not served by any registry): the members
// the program calls, over System.IO.Ports.
using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace SerialPortLib
{
    public class SerialPortConfig
    {
        public SerialPortConfig(string portName, int baudRate, int dataBits, StopBits stopBits, Parity parity, bool dtrEnable, bool rtsEnable)
        {
            PortName = portName;
            BaudRate = baudRate;
            DataBits = dataBits;
            StopBits = stopBits;
            Parity = parity;
            DtrEnable = dtrEnable;
            RtsEnable = rtsEnable;
        }

        public string PortName { get; }
        public int BaudRate { get; }
        public int DataBits { get; }
        public StopBits StopBits { get; }
        public Parity Parity { get; }
        public bool DtrEnable { get; }
        public bool RtsEnable { get; }
    }

    /// <summary>
    /// An opened serial port; it is opened on construction and closed on Dispose.
    /// </summary>
    public class SerialPortIO : IDisposable
    {
        public SerialPortIO(SerialPortConfig config)
        {
            InternalPort = new SerialPort(config.PortName, config.BaudRate, config.Parity, config.DataBits, config.StopBits)
            {
                DtrEnable = config.DtrEnable,
                RtsEnable = config.RtsEnable
            };
            InternalPort.Open();
        }

        public SerialPort InternalPort { get; }
        public string PortName => InternalPort.PortName;
        public int BaudRate => InternalPort.BaudRate;
        public bool IsOpen => InternalPort.IsOpen;

        public void Dispose() => InternalPort.Dispose();
    }

    /// <summary>
    /// Keeps the names of the ports that a device has taken.
    /// </summary>
    public static class SerialPortManager
    {
        private static readonly HashSet<string> ReservedPorts = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public static void ReservePort(string portName)
        {
            lock (ReservedPorts)
                ReservedPorts.Add(portName);
        }

        public static void ReleasePort(string portName)
        {
            lock (ReservedPorts)
                ReservedPorts.Remove(portName);
        }
    }
}
