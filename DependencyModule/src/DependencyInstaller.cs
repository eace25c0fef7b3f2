/*
 * Runs the dependency check-and-install pass as an initializable module with the after_all
 * priority. Initialize walks Dependencies.DependenciesList once under a lock and installs anything
 * missing. Before the first install it waits up to three minutes for the connection manager to be
 * initialized and connected, starting it if needed. After the pass it resets the connection status
 * so that a later reconnection can trigger synchronization. Other callers can block on
 * WaitForInitialization until the pass ends. ClearDependenciesCache deletes cached downloads and
 * extracted folders by dependency name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utilities;
using System.IO;
using log4net;
using System.Threading;
using Garvifen.BusinessObjects.Enums;
using Interfaces;
using Interfaces.Modules;
using Interfaces.DependencyInstaller;

namespace DependencyModule
{
    public class DependencyInstaller : IDependencyInstaller, IInitializable
    {
        private readonly ILog Log = LogManager.GetLogger("DependencyInstaller");
        public InitializePriority InitPriority => InitializePriority.after_all;

        public bool IsInitialized { get; private set; }

        /// <summary>
        /// Static, so all instances share one lock and no two passes of Initialize run at once.
        /// </summary>
        private static object _locker = new object();
        /// <summary>
        /// Starts unset; Initialize resets it when a pass begins and sets it in finally, so waiters
        /// are released even if the pass throws.
        /// </summary>
        private ManualResetEvent InitializeEvent = new ManualResetEvent(false);

        public void CheckAndInstallDependencies()
        {
            foreach (var dependency in Dependencies.DependenciesList)
            {
                // Each dependency has its own try, so a failure is logged and the remaining
                // dependencies are still processed.
                try
                {
                    Log.Info($"Перевірка наявності {dependency.Name}...");
                    // Comparing with true treats a null check delegate as not installed, so that
                    // entry goes on to install.
                    if (dependency?.IsInstalled?.Invoke() == true)
                    {
                        Log.Info(dependency.Name + " знайдено в системі.");
                        continue;
                    }

                    // Reached only when something must be installed, since installing needs the
                    // download server; a timed-out wait does not stop the install attempt.
                    WaitForConnectionManager();

                    Log.Info("Необхідно інсталювати " + dependency.Name + ". Починаємо інсталяцію компонента...");
                    LoaderPrintMessageHelper.PrintMessage(this, "Інсталяція " + dependency.Name + "...");
                    dependency?.Install?.Invoke();
                    Log.Info("Інсталяція " + dependency.Name + " завершена.");
                    // The check runs again to log whether the install took effect; the outcome is
                    // only logged, not returned.
                    Log.Info(dependency.Name + " " + (dependency?.IsInstalled?.Invoke() == true ? string.Empty : "НЕ ") + " знайдено в системі.");
                }
                catch (Exception e)
                {
                    Log.Error($"Помлка під час перевірки/встановлення залежності: {dependency.Name}." + "\n" + e.Message, e);
                }
            }
            //Сбрасываю статус подключения к сети после инсталяции зависимостей, чтобы синхронизация была запущена по сбросу статуса
            DependencyManager.Resolve<IConnectionManager>().IsConnected = false;
            // Clears the loader message shown during installs.
            LoaderPrintMessageHelper.PrintMessage(this, string.Empty);
        }

        public bool Initialize()
        {
            // Checked before taking the lock, so calls after a finished pass return at once;
            // IsInitialized is set only when CheckAndInstallDependencies returns without throwing.
            if (IsInitialized) return true;
            lock (_locker)
            {
                try
                {
                    InitializeEvent.Reset();
                    CheckAndInstallDependencies();
                    IsInitialized = true;
                    return IsInitialized;
                }
                finally
                {
                    InitializeEvent.Set();
                }
            }
        }

        /// <summary>
        /// Only clears the flag, so the next Initialize runs the whole pass again while the event
        /// stays set.
        /// </summary>
        public void Uninitialize()
        {
            IsInitialized = false;
        }

        /// <summary>
        /// "all" in any case collects every path in DependenciesCache; otherwise the name must
        /// equal a key exactly, so "CipherLibsV3" removes that folder under both LocalDirectory and
        /// CurrentDirectory. Returns false with a message for an unknown name or when a deletion
        /// throws.
        /// </summary>
        public bool ClearDependenciesCache(string dependencyName, out string message)
        {
            message = string.Empty;
            try
            {
                List<string> files;
                if (dependencyName.ToLower() == "all")
                {
                    files = DependencyProperties.DependenciesCache.SelectMany(x => x.Value).ToList();
                }
                else if (!DependencyProperties.DependenciesCache.TryGetValue(dependencyName, out files))
                {
                    message = $"Не знайдено залежності ({dependencyName}) для видалення кешу.";
                    return false;
                }

                // Entries may be files or folders, and folders are deleted recursively; a missing
                // path is only logged, and an exception stops the loop with later paths left in
                // place.
                foreach (var fileName in files)
                {
                    Log.Info($"Видалення {Path.GetDirectoryName(fileName)}...");
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                    else if (Directory.Exists(fileName))
                    {
                        Directory.Delete(fileName, true);
                    }
                    else
                    {
                        Log.Info($"{Path.GetDirectoryName(fileName)} Не знайдено.");
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                message += "\n" + e.Message;
                Log.Error(e.Message, e);
            }
            return false;
        }

        /// <summary>
        /// Returns at once if the manager is already initialized and connected; otherwise it polls
        /// about once a second for up to three minutes.
        /// </summary>
        private void WaitForConnectionManager()
        {
            IConnectionManager cm = DependencyManager.Resolve<IConnectionManager>();
            if (cm.IsInitialized && cm.IsConnected) return;
            // Stays unset while the loop runs, so each WaitOne call just waits one second before
            // the next check.
            ManualResetEvent waitForInit = new ManualResetEvent(false);
            DateTime date = DateTime.Now.AddMinutes(3);
            bool launched = true;
            while (!waitForInit.WaitOne(1000))
            {
                if (DateTime.Now >= date)
                {
                    Log.Info($"Таймаут сплив о {date:HH:mm:ss}. Завершено очікування ініціалізації підключень.");
                    break;
                }
                if (cm.IsInitialized)
                {
                    if (cm.IsConnected)
                    {
                        break;
                    }
                    // Start is called only once, the first time the manager is seen initialized
                    // but not connected.
                    if (launched)
                    {
                        launched = false;
                        Log.Info($"Запуск очікування ініціалізації підключень, таймаут: {date:HH:mm:ss}.");
                        cm.Start();
                    }
                }
            }

            // The outcome is only logged; the caller goes on with the install either way.
            if (!cm.IsInitialized) { Log.Error("Не вдалося дочекатися ініціалізації ConnectionManager."); }
            if (!cm.IsConnected) { Log.Error("Не вдалося підключитися до мережі."); }
            else { Log.Error("Підключення до мережі встановлено."); }
            waitForInit.Set();
        }

        /// <summary>
        /// Returns true once a pass has finished, because the event stays set. Returns false if
        /// timeout milliseconds pass first, including when Initialize has not been called yet.
        /// </summary>
        public bool WaitForInitialization(int timeout)
        {
            return InitializeEvent.WaitOne(timeout);
        }
    }
}
