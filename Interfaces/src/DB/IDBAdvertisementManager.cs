using System.Collections.Generic;
using Garvifen.BusinessObjects.PlayList;
using Garvifen.BusinessObjects.Bigmir;

namespace Interfaces.DB
{
    /// <summary>
    /// Local store of adverts: play list, news, weather and currency rates.
    /// </summary>
    public interface IDBAdvertisementManager 
    {
        /// <summary>
        /// Count of PlayListFiles.
        /// </summary>
        int PlayListFilesCount { get; }

        List<PlayListItem> PlayListFiles { get; }

        List<string> News { get; }

        List<BigmirWeather> BigmirWeather { get; }

        List<BigmirCurrencyRate> CurrencyRates { get; }

        void UpdatePlayList(List<PlayListItem> playList);

        /// <summary>
        /// Takes a BigmirNews list, while News gives back strings.
        /// </summary>
        void UpdateNews(IList<BigmirNews> news);

        void UpdateBigmirWeather(List<BigmirWeather> weathers);

        void UpdateCurrencyRates(List<BigmirCurrencyRate> rates);
    }
}
