namespace Interfaces.Device.Dispenser.CVD
{
    /// <summary>
    /// Byte values of the CVD dispenser protocol. Members from Empty through CardLowLevel are poll
    /// status replies.
    /// </summary>
    public enum CVDResponses
    {
        /// <summary>
        /// Не требуется для опроса устройства.
        /// </summary>
        Unknown = 0x00,

        /// <summary>
        /// Требуется для опроса устройства - отсутствуют карты для выдачи.
        /// </summary>
        Empty = 0x22,

        /// <summary>
        /// Требуется для опроса устройства - готов к работе.
        /// </summary>
        Ready = 0x23,

        /// <summary>
        /// Требуется для опроса устройства - занят обработкой текущей команды.
        /// </summary>
        Busy = 0x24,

        /// <summary>
        /// Требуется для опроса устройства - ошибка выдачи карт(-ы).
        /// </summary>
        Error = 0x25,

        /// <summary>
        /// Требуется для опроса устройства - низкое содержимое лотка выдачи карт(-ы).
        /// </summary>
        CardLowLevel = 0x26,

        /// <summary>
        /// Отвечает на команду выдачи карты
        /// </summary>
        Ack = 0x50, 

        /// <summary>
        /// Отвечает на команду выдачи заправленая карты
        /// </summary>
        Nak = 0x4B
    }
}
