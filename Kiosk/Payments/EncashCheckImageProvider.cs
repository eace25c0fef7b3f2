using System;
using System.Windows.Media.Imaging;
using Interfaces;

namespace Kiosk.Payments
{
    /// <summary>
    /// The encashment check as an image, for the WPF screens. Nothing calls it; BitmapImage is
    /// absent from Mono, so this class loads only on Windows.
    /// </summary>
    internal class EncashCheckImageProvider : IEncashCheckImageProvider
    {
        public BitmapImage GetEncashCheckImage(long cassetteId, int userId, string userName, string userLogin, int imageWidth, int imageHeight) => throw new NotSupportedException();
    }
}
