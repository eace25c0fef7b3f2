using System;

namespace Garvifen.BusinessObjects.Payments
    {
    /// <summary>
    /// Предоставяет данные для событий формы <see cref="FrmMessage"/>
    /// </summary>
    public class MessageEventArgs : EventArgs
        {
        /// <summary>
        /// Holds a numeric message code, not text, despite the property name.
        /// </summary>
        public int Message { get; set; }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="uid">Код сообщения</param>
        public MessageEventArgs(int uid)
            {
            // The value passed as uid is stored as the message code.
            this.Message = uid;
            }
        }
    }
