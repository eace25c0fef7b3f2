using System;
using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Параметры подключения к сервису
    /// </summary>
    [DataContract(Name = "ConnectionSettingsConfig", Namespace = "")]
    public class ConnectionSettingsConfig
    {
        /// <summary>
        /// Id киоска
        /// </summary>
        [DataMember]
        public int KioskConfigId { get; set; }

        /// <summary>
        /// Заготовлен для возможности отключения подключения по маршрутам. Может быть удален вместе с бд.
        /// </summary>
        [DataMember]
        public bool? EnableRoute { get; set; }

        /// <summary>
        /// Название параметра
        /// </summary>
        [DataMember]
        public string SettingName { get; set; }

        /// <summary>
        /// Значение параметра
        /// </summary>
        [DataMember]
        public string SettingValue { get; set; }

        /// <summary>
        /// Дата изменения
        /// </summary>
        [DataMember]
        public DateTime ChangeDate { get; set; }

        /// <summary>
        /// Дата отправки
        /// </summary>
        [DataMember]
        public DateTime SentDate { get; set; }

        /// <summary>
        /// Пользователь отправивший данные
        /// </summary>
        [DataMember]
        public int? UserId { get; set; }


    }
}
