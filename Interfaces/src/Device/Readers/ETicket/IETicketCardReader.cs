namespace Interfaces.Device.Readers.ETicket
{
    /// <summary>
    /// Reader for e-ticket cards; it connects by URL and is identified by kiosk id and address.
    /// </summary>
    public interface IETicketCardReader : ICardReader, IDevice
    {
        bool Open(string url,int kioskId, string kioskAddress);

        /// <summary>
        /// Loads the card with a denomination tied to a payment id.
        /// </summary>
        bool Fill(long payId, ulong denomination);
    }
}
