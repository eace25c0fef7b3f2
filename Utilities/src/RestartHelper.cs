using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using log4net;

namespace Utilities
{
    public static class RestartHelper
    {
        private static readonly ILog Logger = LogManager.GetLogger("RestartHelper");
        /// <summary>
        /// Resolved against the current working directory, so the path changes if the process
        /// changes directory.
        /// </summary>
        private static string RestarterPath => Environment.CurrentDirectory + @"\Executables\RestartWatcher.exe";
        /// <summary>
        /// The watchdog is detected only through this named mutex.
        /// </summary>
        private static string WatchDogMutexName = "TerminalWatchDog";
        
        public static void RunRestartWatcher(int startTimeout)
        {
            // The timeout is passed to the process as its only command-line argument.
            Process.Start(RestarterPath, startTimeout.ToString());
        }
        
        public static void RunRestartWatcher()
        {
            Process.Start(RestarterPath);
        }

        public static void RunExplorer()
        {
            Process.Start(Path.Combine(Environment.GetEnvironmentVariable("windir"), "explorer.exe"));
        }

        public static bool HasActiveExplorerProcess()
        {
            return IsProcessRunning("explorer");
        }

        public static bool IsProcessRunning(string processName)
        {
            return Process.GetProcessesByName(processName).Any();
        }

        /// <summary>
        /// Explorer is started first so a shell is there during the pause. A running watchdog is
        /// paused with a hotkey; otherwise RestartWatcher is started with 1800 seconds, which is 30
        /// minutes.
        /// </summary>
        public static void RunDelayStart()
        {
            if (!HasActiveExplorerProcess())
            {
                Logger.Info("В системі не запущено процес Explorer, Запускаємо Explorer.");
                RunExplorer();
            }

            if (HasActiveWatchDogInstance())
            {
                Logger.Info("В системі запущено WatchDog, ставимо його на паузу 30хв.");
                HIDHelper.ClickCtrlF2();
            }
            else
            {
                try
                {
                    Logger.Info("В системі не запущено запущено WatchDog, запускаємо RestartWatcher на 30хв.");
                    // If launching throws, the error is logged and the method still ends normally.
                    RunRestartWatcher(1800);
                    return;
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.Message, ex);
                }
            }
        }
        
        /// <summary>
        /// Kills every RestartWatcher process by name; all errors are logged, not thrown.
        /// </summary>
        public static void StopDelayRestart()
        {
            try
            {
                if (IsProcessRunning("RestartWatcher"))
                {
                    Logger.Info("В системі запущено RestartWatcher. Зупиняємо процес...");
                    Process[] runningInstances = Process.GetProcessesByName("RestartWatcher");
                    if (runningInstances?.Any() != true) return;
                    foreach (var instance in runningInstances)
                    {
                        if (instance != null)
                            instance.Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
            }
        }

        private static bool HasActiveWatchDogInstance()
        {
            try
            {
                // Opening the mutex only tests that it exists; the handle is closed right away and
                // no ownership is taken. Any other exception from the open still propagates.
                Mutex.OpenExisting(WatchDogMutexName).Close();
                return true;
            }
            catch (WaitHandleCannotBeOpenedException)
            {
                return false;
            }
        }
    }
}
