using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace Utilities
{
    public class ScreenshotTaker
    {
        public static string GetScreenshot()
        {
            // Screenshot will be taken of whole screen area
            var screens = System.Windows.Forms.Screen.AllScreens;
            // Screen widths are added and the tallest height is taken, which assumes screens side
            // by side starting at 0,0. A screen left of or above the primary falls outside the
            // capture.
            var width = screens.Sum(o => o.Bounds.Width);
            var height = screens.Max(o => o.Bounds.Height);
            // The bitmap and graphics are never disposed, so each call holds GDI resources until
            // finalization.
            var screenshot = new Bitmap(width, height);
            var graph = Graphics.FromImage(screenshot);
            // defining area of the whole screen
            graph.CopyFromScreen(0, 0, 0, 0, new Size(width, height));
            // define encoder
            var jpgEncoder = GetEncoder(ImageFormat.Jpeg);
            // JPEG quality is on a 0 to 100 scale; 30 trades detail for a smaller file.
            var qualityParam = new EncoderParameter(Encoder.Quality, 30L);
            // save the image as given path 
            screenshot.Save(@"screenshot.jpg", jpgEncoder, new EncoderParameters { Param = new[] { qualityParam } });
            return Path.GetFullPath(@"screenshot.jpg");
        }

        public static byte[] GetScreenshotData()
        {
            // The virtual screen covers all monitors, including negative coordinates, so copying
            // from left and top captures all of it.
            var left = System.Windows.Forms.SystemInformation.VirtualScreen.Left;
            var top = System.Windows.Forms.SystemInformation.VirtualScreen.Top;
            var width = System.Windows.Forms.SystemInformation.VirtualScreen.Width;
            var height = System.Windows.Forms.SystemInformation.VirtualScreen.Height;
            var screenshot = new Bitmap(width, height);
            var graph = Graphics.FromImage(screenshot);
            graph.CopyFromScreen(left, top, 0, 0, screenshot.Size);

            // define encoder
            var jpgEncoder = GetEncoder(ImageFormat.Jpeg);
            var qualityParam = new EncoderParameter(Encoder.Quality, 30L);
            using (var mem = new MemoryStream())
            {
                screenshot.Save(mem, jpgEncoder, new EncoderParameters { Param = new[] { qualityParam } });
                return mem.ToArray();
            }
        }

        private static ImageCodecInfo GetEncoder(ImageFormat format)
        {
            // Searches the decoder list; for JPEG the matching entry is found by the format Guid,
            // and a null result leaves the encoder unset for Save.
            return ImageCodecInfo.GetImageDecoders().FirstOrDefault(codec => codec.FormatID == format.Guid);
        }
    }
}
