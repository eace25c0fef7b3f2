using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.NonCashPayments
{
    /// <summary>
    /// Реквизиты блокировок пареданные при инициации НБП
    /// </summary>
    [DataContract(Name = "KioskLockNcp", Namespace = "")]
    public class KioskLockNcp
    { 
        /// <summary>
        /// Идентификатор блокировки
        /// </summary>
        [DataMember]
        public long KioskLockId { get; set; }

        /// <summary>
        /// Идентификатор НБП
        /// </summary>
        [DataMember]
        public long NcpId { get; set; }

        /// <summary>
        /// Полная сумма заблокированной суммы (сумма банкнот которая заблокирована НВ)
        /// </summary>
        [DataMember]
        public Decimal PayAmount { get; set; }

        /// <summary>
        /// Полная сумма заблокированной комиссии (сумма монет которая заблокирована НВ)
        /// </summary>
        [DataMember]
        public Decimal CommAmount { get; set; }

        /// <summary>
        /// Идентификатор сервиса.
        /// </summary>
        [DataMember]
        public Int32? ServId { get; set; }

        /// <summary>
        /// Время создания блокировки
        /// </summary>
        [DataMember]
        public DateTime? OpenTime { get; set; }

        /// <summary>
        /// Идентификатор терминала id инсталяции 
        /// </summary>
        [DataMember]
        public Int32? KioskId { get; set; }

        /// <summary>
        /// Лицевой счет в сервисе
        /// </summary>
        [DataMember]
        public String AccountNum { get; set; }

        /// <summary>
        /// Уникальный идентификатор параметра системы "номер задачи"
        /// </summary>
        [DataMember]
        public Decimal? SystemParamId { get; set; }

        /// <summary>
        /// Реквизиты плательщика
        /// </summary>
        [DataMember]
        public String PayParams { get; set; }

        /// <summary>
        /// Реквизиты оплаты для расхождений команд WEKT-1337
        /// </summary>
        [DataMember]
        public Dictionary<string, string> PaymentParams { get; set; }
    }

}
