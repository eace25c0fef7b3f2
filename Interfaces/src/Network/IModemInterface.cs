using System;
using Garvifen.BusinessObjects.ATCommands;
using SerialPortLib;

namespace Interfaces.Network
{
    /// <summary>
    /// Modem link over a serial port.
    /// </summary>
    public interface IModemInterface : INetworkInterface
    {
        string AttachedPort { get; }

        SerialPortIO WorkingPort { get; }
        /// <summary>
        /// Runs the action on the modem; port access is meant to go through this call.
        /// </summary>
        void SafeRunCommand(Action<IModemInterface> action);

        /// <summary>
        /// The modem reply is returned in result; false means the command failed.
        /// </summary>
        bool SendCommand(ATCommandData commandData, out string result);

    }
}
