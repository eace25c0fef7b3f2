using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Interfaces.Repository;
using log4net;

namespace Kiosk.Repository
{
    /// <summary>
    /// The screens' images (banners, service and button images), each file read once and kept in
    /// memory by its address until ClearCache, which the remote controller calls after it has
    /// downloaded new banners. Windows only: its members name WPF types (PresentationCore), which
    /// Mono does not have, so there the program cannot load this class (DependencyManager leaves
    /// it out) and nothing is cached.
    /// </summary>
    internal class CachedImageRepository : ICachedImageRepository
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(CachedImageRepository));
        private readonly Dictionary<Uri, BitmapImage> _images = new Dictionary<Uri, BitmapImage>();

        public void ClearCache()
        {
            lock (_images)
            {
                Logger.InfoFormat("Очистка кэша изображений ({0})", _images.Count);
                _images.Clear();
            }
        }

        /// <summary>
        /// The image read from the file at once (the file is not held open) and frozen, so any
        /// thread may use it. WPF's own cache is bypassed, so that after ClearCache a file replaced
        /// under the same name is read again.
        /// </summary>
        public BitmapImage GetBitmapImage(Uri imageUri)
        {
            lock (_images)
            {
                BitmapImage image;
                if (_images.TryGetValue(imageUri, out image))
                    return image;

                image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                image.UriSource = imageUri;
                image.EndInit();
                image.Freeze();
                _images[imageUri] = image;
                return image;
            }
        }

        /// <summary>
        /// The image as a brush; the vertical alignment applies to Uniform and UniformToFill only.
        /// </summary>
        public ImageBrush GetImage(Uri imageUri, Stretch stretch = Stretch.Uniform, AlignmentY alignment = AlignmentY.Top)
        {
            var brush = new ImageBrush(GetBitmapImage(imageUri)) { Stretch = stretch };
            if (stretch == Stretch.Uniform || stretch == Stretch.UniformToFill)
                brush.AlignmentY = alignment;
            brush.Freeze();
            return brush;
        }

        public Brush NoImageBrush => throw new NotSupportedException();
        public BitmapImage NoImageBitmap => throw new NotSupportedException();
        public void CacheAndValidateIntergity(Action completeCallback = null) => throw new NotSupportedException();
    }
}
