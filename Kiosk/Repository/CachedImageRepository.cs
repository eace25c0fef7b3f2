using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Interfaces.Repository;
using log4net;

namespace Kiosk.Repository
{
    /// <summary>
    /// The screens' images, kept in memory by their address until ClearCache, which the remote
    /// controller calls after it has downloaded new banners; the members that read them in have
    /// no caller. Windows only: its members name WPF types (PresentationCore), which Mono does not
    /// have, so there the program cannot load this class. The WPF-typed field is what makes
    /// DependencyManager leave it out there: with WPF types in signatures only, the class would be
    /// taken in, and Resolve would throw TypeLoadException on reaching it.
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

        public BitmapImage GetBitmapImage(Uri imageUri) => throw new NotSupportedException();
        public ImageBrush GetImage(Uri imageUri, Stretch stretch = Stretch.Uniform, AlignmentY alignment = AlignmentY.Top) => throw new NotSupportedException();
        public Brush NoImageBrush => throw new NotSupportedException();
        public BitmapImage NoImageBitmap => throw new NotSupportedException();
        public void CacheAndValidateIntergity(Action completeCallback = null) => throw new NotSupportedException();
    }
}
