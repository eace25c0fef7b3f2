using System;

namespace Garvifen.BusinessObjects.Statistic
{
    /// <summary>
    /// Класс статистики по решеру.
    /// </summary>
    public class ServiceStatistic
    {
        /// <summary>
        /// Идентификатор записи статистики.
        /// </summary>
        public int               ServiceStatisticId      { get; set; }
        /// <summary>
        /// Тип статистики (см. <seealso cref="ServiceStatisticTypeEnum"/>).
        /// </summary>
        public int               ServiceStatisticType    { get; set; } // по факту - ServiceStatisticTypeEnum
        /// <summary>
        /// Идентификатор решера.
        /// </summary>
        public int               ServiceId               { get; set; }
        /// <summary>
        /// Идентификатор кнопки.
        /// </summary>
        public int?              ButtonId                { get; set; } 
        /// <summary>
        /// Идентификатор группы услуг.
        /// </summary>
        public int?              ServiceGroupId          { get; set; }
        /// <summary>
        /// Используется ли мультиконтекст. 
        /// Если true, то записи получаются для услуги и её группы. В противном случае только для услуги.
        /// </summary>
        public bool              IsMultiContext          { get; set; }
        /// <summary>
        /// Количество переходов.
        /// </summary>
        public int               NumberOfTransitions     { get; set; }
        /// <summary>
        /// Количество транзакций.
        /// </summary>
        public int               NumberOfTransactions    { get; set; }
        /// <summary>
        /// Дата последней отправки.
        /// </summary>
        public DateTime?         LastSendDate            { get; set; }
        /// <summary>
        /// Дата начала сбора статистики.
        /// </summary>
        public DateTime          StartOfStatisticCollection { get; set; }
        /// <summary>
        /// Нуждается ли данный экземпляр в отравке.
        /// </summary>
        public bool              NeedToSend              { get; set; }
    }
}
