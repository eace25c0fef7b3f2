using System;
using System.Collections.Generic;
using System.Diagnostics;
using Interfaces;
using log4net;

namespace Utilities
{
    /// <summary>
    /// Ends the program for a reason: restart of the program, OS reboot or shutdown. On Windows the
    /// OS is rebooted or shut down (shutdown.exe) and the process exits; the watchdog starts the
    /// program again. Off Windows nothing is stopped: the request is only logged and recorded in
    /// Requests.
    /// </summary>
    public static class DispatcherController
    {
        private static readonly ILog Logger = LogManager.GetLogger("DispatcherController");

        /// <summary>
        /// What reached this class, in order (the last 100).
        /// </summary>
        public static readonly List<KeyValuePair<ExitReason, bool>> Requests = new List<KeyValuePair<ExitReason, bool>>();

        private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        /// <summary>
        /// runDelayStart: before exiting, start the delayed restart of the program
        /// (RestartHelper.RunDelayStart).
        /// </summary>
        public static void ShutdownDispatcher(ExitReason reason, bool runDelayStart)
        {
            lock (Requests)
            {
                Requests.Add(new KeyValuePair<ExitReason, bool>(reason, runDelayStart));
                if (Requests.Count > 100)
                    Requests.RemoveAt(0);
            }
            Logger.InfoFormat("Завершение работы: {0}{1}", reason, IsWindows ? string.Empty : " (не Windows: программа и ОС не останавливаются, запрос только записан)");
            if (!IsWindows)
                return;

            if (runDelayStart)
                RestartHelper.RunDelayStart();
            switch (reason)
            {
                case ExitReason.OsReboot:
                    RunShutdown("/r /f /t 0");
                    break;
                case ExitReason.OsShutdown:
                case ExitReason.OsShutdownAndWakeUpOnTime:
                case ExitReason.ShutdownWithDelayStart:
                    RunShutdown("/s /f /t 0");
                    break;
            }
            Environment.Exit((int)reason);
        }

        private static void RunShutdown(string arguments)
        {
            Process.Start(new ProcessStartInfo("shutdown.exe", arguments) { UseShellExecute = false, CreateNoWindow = true });
        }
    }
}
