using System.IO;
using SharpCompress.Archives;
using SharpCompress.Archives.SevenZip;
using SharpCompress.Common;

namespace Utilities._7zArchiver
{
    /// <summary>
    /// 7z archives: reading is handed to SharpCompress.
    /// </summary>
    public static class SevenZipHelper
    {
        /// <summary>
        /// Extracts every file of the archive into outDir, keeping its folders and overwriting.
        /// </summary>
        public static void ExtractArchiveFiles(string archivePath, string outDir)
        {
            Directory.CreateDirectory(outDir);
            using (var archive = SevenZipArchive.Open(archivePath))
            {
                archive.WriteToDirectory(outDir, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
            }
        }
    }
}
