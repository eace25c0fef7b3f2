// Stand-in for the watchdog re-installer libraries (AutoReinstallerLibrary, WindowsHelper,
// WatchdogReinstaller.ClickOnceUninstaller; not served by any registry). The watchdog is a
// ClickOnce program for Windows: here nothing is installed or uninstalled, and each member says
// so from its inputs.
using System;
using log4net;

namespace AutoReinstallerLibrary
{
    public static class Helpers
    {
        internal static readonly ILog Logger = LogManager.GetLogger("AutoReinstaller");

        /// <summary>
        /// The install address for this Windows: Windows XP (5.x) has its own.
        /// </summary>
        public static string GetWatchdogInstallUrl(string winXpInstallUrl, string winInstallUrl)
        {
            var os = Environment.OSVersion;
            return os.Platform == PlatformID.Win32NT && os.Version.Major == 5 ? winXpInstallUrl : winInstallUrl;
        }

        /// <summary>
        /// Whether more than one watchdog is installed: none is, here.
        /// </summary>
        public static bool CheckInstalledMultipleWatchdogs()
        {
            return false;
        }

        /// <summary>
        /// Starts the installed watchdog; false, as none is installed here.
        /// </summary>
        public static bool RunWatchdog()
        {
            Logger.Info("Watchdog не установлен: запускать нечего");
            return false;
        }
    }

    public static class AutoReinstaller
    {
        /// <summary>
        /// Installs the watchdog from url, waiting at most waitTime seconds; false, as the
        /// ClickOnce installer does not run here.
        /// </summary>
        public static bool Install(string url, int waitTime)
        {
            Helpers.Logger.InfoFormat("Установка watchdog из {0} (ожидание {1} с) недоступна: установщик ClickOnce здесь не запускается", url, waitTime);
            return false;
        }

        public static void RenameShortcutWatchdog()
        {
        }
    }
}

namespace WindowsHelper
{
    public static class WindowManager
    {
        /// <summary>
        /// Waits for the installer window of the named program; no installer runs here.
        /// </summary>
        public static void WaitForInstaller(int waitTime, string programName, bool closeWindow)
        {
        }
    }
}

namespace WatchdogReinstaller.ClickOnceUninstaller
{
    public static class UninstallerHelper
    {
        /// <summary>
        /// Uninstalls the named ClickOnce program; true when it is not found, as here.
        /// </summary>
        public static bool Unistall(string appName, Action<string> log)
        {
            log?.Invoke("App " + appName + " is not installed");
            return true;
        }
    }
}
