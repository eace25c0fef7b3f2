using System;
using Garvifen.BusinessObjects.Ad;
using Garvifen.BusinessObjects.Payments;
using Interfaces;

namespace ClientServices.Providers
{
    /// <summary>
    /// Remembers the last ad shown (the basket's LastAd).
    /// </summary>
    internal class AdProvider : IAdProvider
    {
        public AdData LastAd { get; set; }

        public AdData GetLastAd()
        {
            return LastAd;
        }

        public AdData Get(AdPlace place, int? serviceId) => throw new NotSupportedException();
        public bool ContainsAdFor(AdPlace place, int? serviceId) => throw new NotSupportedException();
        public void ChoosingOfAdByValidation(object sender, ValidationEventArgs args) => throw new NotSupportedException();
        public void WaitTillNextStatisticUpdate() => throw new NotSupportedException();
    }
}
