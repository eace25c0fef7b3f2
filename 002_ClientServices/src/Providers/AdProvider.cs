using System;
using System.Collections.Generic;
using System.Linq;
using Garvifen.BusinessObjects.Ad;
using Garvifen.BusinessObjects.Payments;
using Interfaces;
using Interfaces.DB;
using Utilities;

namespace ClientServices.Providers
{
    /// <summary>
    /// Chooses the ads to show from the active ads stored in the local database, and remembers the
    /// last one shown.
    /// </summary>
    internal class AdProvider : IAdProvider
    {
        private IDbAdManager _adManager;
        private IDbAdManager AdManager => _adManager ?? (_adManager = DependencyManager.Resolve<IDbAdManager>());

        public AdData LastAd { get; set; }

        public AdData GetLastAd()
        {
            return LastAd;
        }

        /// <summary>
        /// The first ad for the place among the ads in their date window that are for the service
        /// (or, without a service, for no service in particular); showing it counts one display.
        /// </summary>
        public AdData Get(AdPlace place, int? serviceId)
        {
            var ad = AdsFor(serviceId).SelectMany(a => a.Data).FirstOrDefault(d => d.AdPlace == place);
            if (ad != null)
            {
                AdManager.DecrementDisplayAmountOfAd(ad.AdId);
                LastAd = ad;
            }
            return ad;
        }

        public bool ContainsAdFor(AdPlace place, int? serviceId)
        {
            return AdsFor(serviceId).Any(a => a.Data.Any(d => d.AdPlace == place));
        }

        /// <summary>
        /// Shows the validation window's ad of the service being validated.
        /// </summary>
        public void ChoosingOfAdByValidation(object sender, ValidationEventArgs args)
        {
            Get(AdPlace.ValidationWindow, (sender as Interfaces.ClientService.IClientService)?.ServiceId);
        }

        /// <summary>
        /// The displays are counted in the database as they happen, so there is nothing to wait for.
        /// </summary>
        public void WaitTillNextStatisticUpdate()
        {
        }

        private IEnumerable<TerminalAd> AdsFor(int? serviceId)
        {
            var now = DateTime.Now;
            return (AdManager?.Ads ?? new List<TerminalAd>())
                .Where(a => a.IsActive && a.DateFrom <= now && now <= a.DateTo)
                .Where(a => serviceId == null ? !a.Services.Any() : (!a.Services.Any() || a.Services.Contains(serviceId.Value)) && !a.ExceptableServices.Contains(serviceId.Value));
        }
    }
}
