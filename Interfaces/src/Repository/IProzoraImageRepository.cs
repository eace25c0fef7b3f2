namespace Interfaces.Repository
{
    using System.Collections.Generic;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Репозиторий для работы с картинками кошика
    /// </summary>
    public interface IProzoraImageRepository
    {
        /// <summary>
        /// Получить все картинки для баннера
        /// </summary>
        /// <returns>Коллекция картинок</returns>
        List<BitmapImage> GetBitmaps();

        /// <summary>
        /// Обновить кэш
        /// </summary>
        void UpdateCache();
    }
}
