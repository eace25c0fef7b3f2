/*
 * Downloads each dependency's package from the configured server into a local cache folder and
 * then installs it. The VC++ redistributable is run as a passive installer with no restart, and
 * the cipher library archive is unpacked next to the application. Both install methods share one
 * lock, so only one install runs at a time. Both go through DownloadFile, which skips the download
 * when the file is already cached. The x64 or x86 variant follows the bitness of the current
 * process.
 */
using log4net;
using System;
using System.IO;
using Utilities;
using System.IO.Compression;
using Interfaces.Modules;
using Utilities._7zArchiver;

namespace DependencyModule
{
    public static class DependenciesInstallers
    {
        private static readonly ILog Log = LogManager.GetLogger("DependencyInstaller");
        /// <summary>
        /// Shared by both install methods so two installs never overlap; it is a separate object
        /// from the lock in DependencyInstaller.
        /// </summary>
        private static object _locker = new object();

        /// <summary>
        /// Встановлення залежності Microsoft Visual C++ 2015
        /// </summary>
        public static void InstallVC2015()
        {
            lock (_locker)
            {
                // Process bitness picks the package, so a 32-bit process on 64-bit Windows gets
                // the x86 redistributable.
                string vc_redist = DependencyProperties.Is_x64_Process
                    ? "vc_redist.x64.exe"
                    : "vc_redist.x86.exe";
                string localFile = Path.Combine(DependencyProperties.LocalDirectory, vc_redist);
                // The server URL is used as a plain prefix, so it must end with a slash for the
                // path to join correctly.
                string uri = DependencyProperties.FTPServerUrl + "Microsoft_Visual_Cpp/2015_Update_3_RC/" + vc_redist;
                //Завантажую з FTP необхідний файл
                DownloadFile(uri, localFile);
                // Заускаю встановлення Microsoft Visual C++ 2015
                if (File.Exists(localFile))
                {
                    // The path is quoted so spaces in it survive; /passive shows progress without
                    // prompts and /norestart prevents a reboot.
                    string result = CmdCommand.RunCmdCommand("\"" + localFile + "\" /install /passive /norestart", false);
                    if (!string.IsNullOrEmpty(result))
                    {
                        Log.Info(result);
                    }
                }
            }
        }

        /// <summary>
        /// Встановлення залежності CipherLibs
        /// </summary>
        public static void InstallCipherLibs()
        {
            lock (_locker)
            {
                string cipherLibs = DependencyProperties.Is_x64_Process
                    ? "x64.7z"
                    : "x86.7z";
                // The archive is cached under LocalDirectory but extracted beneath
                // CurrentDirectory, which is where IsCipherLibsInstalled looks for the DLLs.
                string localDir = Path.Combine(DependencyProperties.LocalDirectory, "CipherLibsV3");
                string localFile = Path.Combine(localDir, cipherLibs);
                string uri = DependencyProperties.FTPServerUrl + "CipherLibsV3/" + cipherLibs;
                //Завантажую з FTP необхідний файл
                DownloadFile(uri, localFile);
                if (File.Exists(localFile))
                {
                    try
                    {
                        Log.Info("Розпаковуємо файл: " + $"({Path.GetFileName(localFile)})...");
                        // Example: in a 64-bit process x64.7z unpacks into
                        // CurrentDirectory\CipherLibsV3\x64, the same folder IsCipherLibsInstalled
                        // checks.
                        var extractDir = Path.Combine(Path.Combine(DependencyProperties.CurrentDirectory, "CipherLibsV3"), Path.GetFileNameWithoutExtension(cipherLibs));
                        SevenZipHelper.ExtractArchiveFiles(localFile, extractDir);
                        Log.Info("Розпаковка файлу " + $"({Path.GetFileName(localFile)})" + " завершена.");
                    }
                    catch (Exception e)
                    {
                        Log.Error("Помилка під час розархівування CipherLibsV3.\n " + e.Message, e);
                        // Deleting the cached archive after a failed extraction makes the next
                        // attempt download it again, since DownloadFile reuses any file already
                        // present.
                        File.Delete(localFile);
                    }
                }

            }
        }

        /// <summary>
        /// Downloads only when the target file is absent, creating its folder first; an existing
        /// file is reused without looking at its content. Download errors are not caught here and
        /// reach CheckAndInstallDependencies, which logs them.
        /// </summary>
        private static void DownloadFile(string uri, string filePath)
        {
            var directory = Path.GetDirectoryName(filePath);
            if (!File.Exists(filePath))
            {
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                Log.Info("Завантажуємо необхідні файли " + $"({Path.GetFileName(filePath)})...");
                using (System.Net.WebClient webClient = new System.Net.WebClient())
                {
                    webClient.DownloadFile(uri, filePath);
                    Log.Info("Необхідні файли завантажено " + $"({Path.GetFileName(filePath)})" + ".");
                }
            }
        }
    }
}
