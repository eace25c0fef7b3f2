using System;

namespace Interfaces.Device.Dispenser {
    /// <summary>
    /// Dispenser contract shared across the device types.
    /// </summary>
    public interface IDispenserManager : IDisposable {
        bool Release();
        bool Filled { get; }
        /// <summary>
        /// Together with ReadCardBarcodeRequired, tells the caller which steps the current flow
        /// needs.
        /// </summary>
        bool ReleaseRequired { get; }
        bool ReadCardBarcodeRequired { get; }
        void Retain();
        bool ReadCardBarcode();
    }
}
