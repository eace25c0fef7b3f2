namespace Interfaces.Printers.Enum
{
    /// <summary>
    /// Статус ошибки
    /// </summary>
    public enum StatusCode
    {
        /// <summary>
        /// OK
        /// </summary>
        StatusOK = 0,

        /// <summary>
        /// Ошибка
        /// </summary>
        StatusError = -1,

        /// <summary>
        /// Ошибка открывания порта
        /// </summary>
        StatusOpenError = 1,

        /// <summary>
        /// Ошибка чтения
        /// </summary>
        StatusReadError = 2,

        /// <summary>
        /// Ошибка записи
        /// </summary>
        StatusWriteError = 3,

        /// <summary>
        /// Не найдено
        /// </summary>
        StatusNotFound = 4,

        /// <summary>
        /// Таймаут обработки команды
        /// </summary>
        StatusTimeout = 8,

        /// <summary>
        /// Ошибка синтаксиа
        /// </summary>
        StatusSyntaxError = 5,

        /// <summary>
        /// Требуется перезагрузка
        /// </summary>
        StatusCrcError = 6,

        /// <summary>
        /// Неправильный параметр
        /// </summary>
        StatusInvalidParam = 7,
    }
}
