using System;
using System.ComponentModel;
using Interfaces.Event;

namespace Interfaces.Device.Dispenser.CVD
{
    /// <summary>
    /// CVD dispenser; its status changes are raised through PropertyChanged.
    /// </summary>
    public interface ICVDDispenser : IDevice, IDisposable
    {
        bool Release();
        bool Filled { get; }
        CVDResponses GetStatus();
        /// <summary>
        /// Starts polling for status.
        /// </summary>
        bool StartPoll();
        bool Open(byte comPort);
        event PropertyChangedEventHandler PropertyChanged;
    }
}
