using System;
using System.Diagnostics;
using System.IO;
using SharpCompress.Archives;
using SharpCompress.Archives.SevenZip;
using SharpCompress.Common;

namespace Utilities._7zArchiver
{
    /// <summary>
    /// 7z archives: reading is handed to SharpCompress, writing to the 7-Zip command-line tool
    /// (7z: p7zip on Linux, 7-Zip on Windows), found on the PATH.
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

        /// <summary>
        /// Packs data, as a file named fileName, into a new 7z archive in the temporary folder;
        /// gives the archive's path and its bytes.
        /// </summary>
        public static void CreateArhive(string fileName, byte[] data, out string filePath, out byte[] archive)
        {
            var folder = Path.Combine(Path.GetTempPath(), "LogPacks", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var source = Path.Combine(folder, fileName);
            File.WriteAllBytes(source, data);
            filePath = Path.Combine(folder, fileName + ".7z");
            var startInfo = new ProcessStartInfo("7z", "a -t7z -y \"" + filePath + "\" \"" + source + "\"")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (var process = Process.Start(startInfo))
            {
                var output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new IOException("7z: " + output);
            }
            File.Delete(source);
            archive = File.ReadAllBytes(filePath);
        }
    }
}
