namespace Interfaces.Printers
{
    /// <summary>
    /// Общая информация о принтере
    /// </summary>
    public interface IPrinterInfo
    {
        /// <summary>
        /// Имя устройства
        /// </summary>
        string Name { get; }

        /// <summary>
        /// версия прошивки
        /// </summary>
        string FirmwareVersion { get; }

        /// <summary>
        /// производитель
        /// </summary>
        string ManufacturerName { get; }

        /// <summary>
        /// серийный номер
        /// </summary>
        string SerialNumber { get; }

        /// <summary>
        /// модель
        /// </summary>
        string ModelName { get; }
    }
}
