using System;

namespace RemoteController.Model {

    /// <summary>
    /// Null on either member means the value was not given.
    /// </summary>
    [Serializable]
    public class StatisticsSettings {
        /// <summary>
        /// Отправлять ли статистику сервисов
        /// </summary>
        public Boolean? EnableServicesStatistic { get; set; }

        /// <summary>
        /// Интервал в минутах для отправки статистики сервисов
        /// </summary>
        public int? ServicesStatisticSendInterval { get; set; }

        public StatisticsSettings() {
        }
    }
}
