using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using DependencyModule;
using Interfaces;
using log4net;
using log4net.Config;
using SettingsConfig;
using Utilities;

namespace Kiosk
{
    /// <summary>
    /// The program's start: loads the settings, initializes every IInitializable of the loaded
    /// parts in InitPriority order, runs until stopped (Ctrl+C), then uninitializes them in
    /// reverse order.
    /// </summary>
    public static class Program
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(Program));

        public static int Main(string[] args)
        {
            GlobalContext.Properties["LogFolder"] = Path.Combine(DependencyProperties.SystemDirectory, "Dispatcher", "Logs");
            XmlConfigurator.Configure(new FileInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log4net.config")));

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            WaitForUnixSignals(stop);

            var modules = Start();
            Logger.Info("Программа запущена");
            stop.WaitOne();
            Stop(modules);
            Logger.Info("Программа остановлена");
            return 0;
        }

        /// <summary>
        /// Under Mono, Console.CancelKeyPress is raised only on a terminal, so SIGINT and SIGTERM
        /// are also caught through Mono.Posix (found at run time; absent on Windows).
        /// </summary>
        private static void WaitForUnixSignals(ManualResetEvent stop)
        {
            const string posix = ", Mono.Posix, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756";
            var signalType = Type.GetType("Mono.Unix.UnixSignal" + posix);
            var signumType = Type.GetType("Mono.Unix.Native.Signum" + posix);
            if (signalType == null || signumType == null)
                return;

            var signals = Array.CreateInstance(signalType, 2);
            signals.SetValue(Activator.CreateInstance(signalType, Enum.Parse(signumType, "SIGINT")), 0);
            signals.SetValue(Activator.CreateInstance(signalType, Enum.Parse(signumType, "SIGTERM")), 1);
            var waitAny = signalType.GetMethod("WaitAny", new[] { signals.GetType() });
            new Thread(() =>
            {
                waitAny.Invoke(null, new object[] { signals });
                stop.Set();
            }) { IsBackground = true, Name = "Signals" }.Start();
        }

        /// <summary>
        /// Loads the settings and initializes the program's parts; returns those it initialized.
        /// </summary>
        public static List<IInitializable> Start()
        {
            DependencyManager.Resolve<SettingsManager>();

            var started = new List<IInitializable>();
            foreach (var module in DependencyManager.DependenciesOfType<IInitializable>().OrderBy(m => m.InitPriority))
            {
                Logger.Info($"Инициализация {module.GetType().FullName} ({module.InitPriority})");
                try
                {
                    if (!module.Initialize())
                        Logger.Warn($"{module.GetType().FullName} не инициализирован");
                    started.Add(module);
                }
                catch (Exception ex)
                {
                    Logger.Error($"Ошибка инициализации {module.GetType().FullName}", ex);
                }
            }
            return started;
        }

        public static void Stop(List<IInitializable> modules)
        {
            foreach (var module in Enumerable.Reverse(modules))
            {
                Logger.Info($"Остановка {module.GetType().FullName}");
                try
                {
                    module.Uninitialize();
                }
                catch (Exception ex)
                {
                    Logger.Error($"Ошибка остановки {module.GetType().FullName}", ex);
                }
            }
        }
    }
}
