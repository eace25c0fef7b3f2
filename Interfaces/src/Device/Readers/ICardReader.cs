using System;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Card;

namespace Interfaces.Device.Readers
{
    /// <summary>
    /// Card reader; CardInserted carries the read result, which may be a failure.
    /// </summary>
    public interface ICardReader : IDevice, IDisposable
    {
        event EventHandler<CommandResult<CardData>> CardInserted;
        event EventHandler CardRemoved;
        bool HasCard { get; }
        /// <summary>
        /// Holds the card that is currently inserted.
        /// </summary>
        CardData CurrentCard { get; }
    }
}
