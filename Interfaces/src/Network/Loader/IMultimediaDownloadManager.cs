namespace Interfaces.Network.Loader
{
    using Garvifen.BusinessObjects.Media;
    using System.Collections.Generic;

    /// <summary>
    /// Определяет методы, реализуемые менеджером закачек
    /// </summary>
    public interface IMultimediaDownloadManager
    {
        /// <summary>
        /// Начинает закачку группы файлов
        /// </summary>
        /// <param name="multimedias">список файлов для закачки</param>
        /// <returns>количество удачно закачанных файлов</returns>
        int BeginDownload<T>(ICollection<T> multimedias) where T : IMultimedia;

        /// <summary>
        /// Начинает закачку файла
        /// </summary>
        /// <param name="multimedia">файл для закачки</param>
        /// <returns>признак удачного завершения операции</returns>
        bool BeginDownload<T>(T multimedia) where T : IMultimedia;

        /// <summary>
        /// Проверяет файл
        /// </summary>
        /// <param name="multimedia">проверяемый файл</param>
        /// <returns>признак корректности файла,
        /// false -- файл не существует или не соответствует данным в таблице multimedia (md5, size)</returns>
        bool ValidateMediaFile<T>(T multimedia) where T : IMultimedia;
    }
}
