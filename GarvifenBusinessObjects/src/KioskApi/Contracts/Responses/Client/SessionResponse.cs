using System;
using System.Collections.Generic;
using Garvifen.BusinessObjects.Verification;

namespace Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Client
{
    /// <summary>
    /// Session opened for a client, with its verification state and settings.
    /// </summary>
    public class SessionResponse : BaseApiResponse
    {
        /// <summary>
        /// Session Guid
        /// </summary>
        public string SessionGuid { get; set; }
        /// <summary>
        /// Идентификатор клиента
        /// </summary>
        public int ClientId { get; set; }
        /// <summary>
        /// Идентификатор верификации
        /// </summary>
        public long VerificationId { get; set; }
        /// <summary>
        /// Список всех доступных методов верификации
        /// </summary>
        public ICollection<VerificationMethod> VerificationMethods { get; set; }
        /// <summary>
        /// ФИО
        /// </summary>
        public string FullName { get; set; }
        /// <summary>
        /// Верификация обязательна
        /// </summary>
        public bool VerificationRequired { get; set; }
        /// <summary>
        /// Настройки
        /// </summary>
        public Dictionary<string, object> Settings { get; set; }
    }
}
