using System.IO;

namespace Utilities.ExtensionHelpers
{
    public static class PathHelper
    {
        public static string AddExtensionIfNotEqual(this string path, string extention)
        {
            // The extension check is case-sensitive and the extension must include its dot, so
            // "a.PDF" with ".pdf" gives "a.PDF.pdf".
            return Path.GetExtension(path) == extention ? path : path + extention;
        }
    }
}
