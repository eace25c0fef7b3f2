using Garvifen.BusinessObjects.Ad;
using Garvifen.BusinessObjects.Payments;
using Garvifen.BusinessObjects.Service;

namespace Interfaces
{
    public interface IAdProvider
    {
        /// <summary>
        /// A null serviceId asks for an ad that is not tied to a service.
        /// </summary>
        AdData Get(AdPlace place, int? serviceId);
        /// <summary>
        /// The signature matches an event handler, so it can be subscribed to validation events.
        /// </summary>
        void ChoosingOfAdByValidation(object sender, ValidationEventArgs args);
        void WaitTillNextStatisticUpdate();
        bool ContainsAdFor(AdPlace place, int? serviceId);
        AdData GetLastAd();
        AdData LastAd { get; set; }
    }
}
