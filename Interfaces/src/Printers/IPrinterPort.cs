namespace Interfaces.Printers
{
    using System;

    /// <summary>
    /// Интерфейс для работы с COM портом
    /// </summary>
    public interface IPrinterPort : IDisposable
    {
        /// <summary>
        /// true если порт открыт
        /// </summary>
        bool IsOpen { get; }

        /// <summary>
        /// Имя порта
        /// </summary>
        string PortName { get; set; }

        /// <summary>
        /// таймаут ожидания
        /// </summary>
        int ReadWriteTimeout { get; set; }

        /// <summary>
        /// Открыть порт
        /// </summary>
        /// <returns>true в случае успеха</returns>
        bool OpenPort();

        /// <summary>
        /// Закрыть порт
        /// </summary>
        void ClosePort();

        /// <summary>
        /// Отправить команду
        /// </summary>
        /// <param name="command">команда</param>
        void SendCommand(byte[] command, byte[] data = null);

        /// <summary>
        /// чтение ответа
        /// </summary>
        /// <param name="buffer">буфер читаемых данных</param>
        /// <param name="offset">смещение</param>
        /// <param name="count">кол-во байт для чтения</param>
        int ReadResponse(byte[] buffer, int offset, int count);
    }
}
