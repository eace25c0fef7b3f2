namespace Interfaces.Repository
{
    using System;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Репозиторий изображений с кэшированием в памяти
    /// </summary>
    public interface ICachedImageRepository
    {
        /// <summary>
        /// Изображение отсутствия изображения
        /// </summary>
        Brush NoImageBrush { get; }

        /// <summary>
        /// Изображение отсутствия изображения
        /// </summary>
        BitmapImage NoImageBitmap { get; }

        /// <summary>
        /// Удалить кэш
        /// </summary>
        void ClearCache();

        /// <summary>
        /// Кэширование и проверка целостности
        /// </summary>
        /// <param name="completeCallback">функция, вызываемая по окончании кэширования</param>
        void CacheAndValidateIntergity(Action completeCallback = null);

        /// <summary>
        /// Получить изображение
        /// </summary>
        /// <param name="imageUri">изображение</param>
        /// <returns>BitmapImage</returns>
        BitmapImage GetBitmapImage(Uri imageUri);

        /// <summary>
        /// Получить изображение
        /// </summary>
        /// <param name="imageUri">изображение</param>
        /// <param name="stretch">Режим растягивания</param>
        /// <param name="alignment">Режим расположения по вертикали, только для Uniform и UniformToFill, в остальных режимах имеет режим фиксированого расположения</param>
        /// <returns>ImageBrush</returns>
        ImageBrush GetImage(Uri imageUri, Stretch stretch = Stretch.Uniform, AlignmentY alignment = AlignmentY.Top);
    }
}
