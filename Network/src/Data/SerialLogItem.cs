using System;
using System.IO.Ports;
using System.Linq;

namespace Network.Data
{
    // serial name
    // command name
    // response
    internal struct SerialLogItem
    {
        public string SerialName { get; private set; }
        public string Command { get; private set; }
        public string Response { get; private set; }
        public string Raw { get; private set; }
        public DateTime Date { get; private set; }

        public static SerialLogItem Parse(SerialPort port, string data)
        {
            // Command is the first line and Response all following lines joined without
            // separators; with one line or none both stay null.
            var result = new SerialLogItem
                         {
                             Date = DateTime.Now,
                             SerialName = port.PortName,
                             Raw = data
                         };

            var lines = data.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length > 1)
            {
                result.Command = lines[0];
                result.Response = lines.Skip(1).Aggregate(string.Empty, (c, n) => c + n);
            }

            return result;
        }
    }
}
