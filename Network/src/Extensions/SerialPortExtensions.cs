using System;
using System.IO.Ports;

namespace Network.Extensions
{
    internal static class SerialPortExtensions
    {
        /// <summary>
        /// Commands end with CR only; the modem answers with CRLF-terminated lines.
        /// </summary>
        public static void SendCommand(this SerialPort port, string command)
        {
            port.Write(command + "\r");
        }

        public static string ReadResponse(this SerialPort port)
        {
            return port.ReadExisting();
        }

        /// <summary>
        /// The timeout is not applied; reads only what is already buffered.
        /// </summary>
        public static string ReadResponse(this SerialPort port, TimeSpan timeout)
        {
            var time = port.ReadTimeout;

            return port.ReadExisting();
        }

        /// <summary>
        /// Reads right after writing, so the reply is usually incomplete.
        /// </summary>
        public static string ReadCommandResponse(this SerialPort port, string command)
        {
            port.SendCommand(command);
            return port.ReadResponse();
        }
    }
}
