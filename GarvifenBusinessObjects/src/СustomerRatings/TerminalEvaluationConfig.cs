using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.СustomerRatings
{
    /// <summary>
    /// Configuration joined with the local counters that decide when the survey is shown.
    /// </summary>
    public class TerminalEvaluationConfig
    {
        /// <summary>
        /// Тип рейтинга
        /// </summary>
        public int RatingType { get; set; }

        /// <summary>
        /// Подтип рейтинга
        /// </summary>
        public int? RatingSubType { get; set; }

        /// <summary>
        /// Интервал между клиентами(после заполнения анкеты, нужно будет пропустить заданное количество клиентов)
        /// </summary>
        public int IntervalBetweenClients { get; set; }

        /// <summary>
        /// Интервал в днях(после появления анкеты за n дней не показывай об этом уведомлять, если не прошел интервал между клиентами)
        /// </summary>
        public int? IntervalByDays { get; set; }

        /// <summary>
        /// Включен ли рейтинг
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Данные конфигурации
        /// </summary>
        public EvaluationSettings ConfigData { get; set; }

        /// <summary>
        /// Клиенты
        /// </summary>
        public int CientIntervalCounter { get; set; }

        /// <summary>
        /// Время начала показа
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Присутствует ли конфигурация
        /// </summary>
        public bool HasValidConfigData
        {
            // A default value for the question demands a QuestionUid as well; without a default,
            // any non-null ConfigData counts as valid.
            get 
            {
                if (ConfigData != null && !string.IsNullOrEmpty(ConfigData.QuestionUidDefaultValue))
                {
                    return ConfigData.QuestionUid.HasValue;
                }

                // Null ConfigData is always invalid.
                return ConfigData != null;
            }
        }
    }

    /// <summary>
    /// Wire form of one answer as sent from a kiosk; TimeSent is not part of it.
    /// </summary>
    [DataContract(Name = "TerminalEvaluation", Namespace = "")]
    public class TerminalEvaluation
    {
        [DataMember]
        public int RatingId { get; set; }

        [DataMember]
        public int KioskId { get; set; }

        [DataMember]
        public int RatingType { get; set; }

        [DataMember]
        public int? RatingSubType { get; set; }

        [DataMember]
        public string Data { get; set; }

        [DataMember]
        public string ClientData { get; set; }

        [DataMember]
        public DateTime? RatedIn { get; set; }
    }
}
