using System;

namespace Garvifen.BusinessObjects.Client
{
    /// <summary>
    /// One client's session at one kiosk.
    /// </summary>
    public class ClientSession
    {
        public ClientSession()
        {

        }
        /// <summary>
        /// Creates a new Guid and stamps RegDate in UTC. ValidTill is stored as given, so the
        /// caller must pass it in the same time zone for comparisons to hold.
        /// </summary>
        public ClientSession(DateTime validTill, int clientId, int kioskId)
        {
            this.Guid = System.Guid.NewGuid();
            this.RegDate = DateTime.UtcNow;
            this.ValidTill = validTill;
            this.ClientId = clientId;
            this.KioskId = kioskId;
        }
        /// <summary>
        /// ИД сессии
        /// </summary>
        public long SessionId { get; set; }

        /// <summary>
        /// ИД клиента
        /// </summary>
        public int ClientId { get; set; }

        /// <summary>
        /// ИД киоска
        /// </summary>
        public int KioskId { get; set; }

        /// <summary>
        /// Windows GUID
        /// </summary>
        public Guid Guid { get; set; }

        /// <summary>
        /// Период валидности
        /// </summary>
        public DateTime ValidTill { get; set; }

        /// <summary>
        /// Дата регистрации сессии
        /// </summary>
        public DateTime RegDate { get; set; }
    }
}
