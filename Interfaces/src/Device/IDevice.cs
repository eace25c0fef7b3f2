using System;

namespace Interfaces.Device
{
    /// <summary>
    /// Base contract for every kiosk peripheral.
    /// </summary>
    public interface IDevice:IDisposable
    {
        void Close();
        string GetModel();
        string GetSerial();
        bool IsInitialized { get; }
        bool? ІsFound { get; set; }
    }
}
