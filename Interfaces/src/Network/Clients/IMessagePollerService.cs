using System;
using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Messages;

namespace Interfaces.Network.Clients
{
    /// <summary>
    /// Polls for the client confirmation of a payment.
    /// </summary>
    public interface IMessagePollerService : IDisposable
    {
        /// <summary>
        /// Takes the id of the payment being confirmed.
        /// </summary>
        ClientConfirmationMessage PollClientConfirmationMessage(long payId);
    }
}
