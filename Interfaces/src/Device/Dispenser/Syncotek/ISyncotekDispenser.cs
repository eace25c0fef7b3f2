using System;
using System.Runtime.CompilerServices;
using Interfaces.Event;

namespace Interfaces.Device.Dispenser.Syncotek {
    /// <summary>
    /// Syncotek dispenser driven by moving the card between its sections.
    /// </summary>
    public interface ISyncotekDispenser :IDevice, IDisposable {
        void Reset();
        /// <summary>
        /// Returns false when the status read fails; the flags are then not to be trusted.
        /// </summary>
        bool GetStatus(out SyncotekDispenserStatus pulStatusFlags);
        bool MoveCardToReadSection();
        bool MoveCardToClientSection();
        bool Retain();
        void SetBaudRate(int ulBaudRate);
        void SetCardInMode(CardInMode inMode);
        /// <summary>
        /// The mode is written back through the ref byte, using the raw CardInMode values.
        /// </summary>
        void GetCardInMode(ref byte inMode);
        SyncotekDispenserStatus CurrentStatus { get; set; }
        bool Filled { get; }
        bool StartPoll();
    	bool Open(byte comPort);


    }
}
