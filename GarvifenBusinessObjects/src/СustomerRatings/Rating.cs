using System;

namespace Garvifen.BusinessObjects.СustomerRatings
{
    /// <summary>
    /// Stored customer answer; TimeSent stays null until the rating is sent.
    /// </summary>
    public class Rating
    {
        /// <summary>
        /// Id рейтинга
        /// </summary>
        public int RatingId { get; set; }

        /// <summary>
        /// Тип рейтинга
        /// </summary>
        public int RatingType { get; set; }

        /// <summary>
        /// Подтип рейтинга, может быть нулл
        /// </summary>
        public int? RatingSubType { get; set; }

        /// <summary>
        /// Данные
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// Датные клиента в зашифрованном виде
        /// </summary>
        public string ClientData { get; set; }

        /// <summary>
        /// Дата заполнения
        /// </summary>
        public DateTime? RatedIn { get; set; }

        /// <summary>
        /// Дата отправки оценки
        /// </summary>
        public DateTime? TimeSent { get; set; }
    }
}
