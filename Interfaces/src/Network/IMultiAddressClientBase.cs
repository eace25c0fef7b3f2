using System;
using System.ServiceModel;
using Interfaces.Network.Event;
using Garvifen.BusinessObjects;


namespace Interfaces.Network
{
    /// <summary>
    /// WCF client that works through several addresses with a reserve address.
    /// </summary>
    public interface IMultiAddressClientBase
    {
        void Open();
        Address[] Addresses { get;  }
        Uri Reserve { get; }
        CommunicationState ChanelState { get; }
        void CloseCommunicator();

        /// <summary>
        /// Raised for each address that opens or fails to open.
        /// </summary>
        event EventHandler<NetworkAddressEventArgs> OnOpened;
        event EventHandler<NetworkAddressEventArgs> OnOpenFailed;
    }
}
