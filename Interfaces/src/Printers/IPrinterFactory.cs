namespace Interfaces.Printers
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// фабрика для создания различных типов принтеров
    /// </summary>
    public interface IPrinterFactory
    {
        /// <summary>
        /// Событие окончания поиска принтеров
        /// </summary>
        event EventHandler SearchEnded;

        /// <summary>
        /// Найти принтеры
        /// </summary>
        /// <returns>список принтеров</returns>
        IEnumerable<IBasePrinter> SearchPrinters();
    }
}
