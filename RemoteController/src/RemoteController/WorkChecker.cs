using System;
using System.Threading.Tasks;
using Interfaces;
using Interfaces.ClientService;
using Interfaces.DB;
using Interfaces.Event;
using log4net;
using SettingsConfig;
using SettingsConfig.Sections;
using Utilities;

namespace RemoteController
{
    /// <summary>
    /// Checks, while UISettings.EnableHangMonitoring is on and at most once every
    /// HangMonitoringIntervalCheck minutes, that the kiosk works for its customers: its UI thread
    /// answers within HangMonitoringIntervalUiThreadWait seconds, and it does not stay away from
    /// its default page (a customer's basket left open) longer than
    /// HangMonitoringIntervalWaitDefalutPage minutes. Each change of either is written to the
    /// event log.
    /// </summary>
    internal class WorkChecker : IWorkChecker
    {
        private static readonly ILog Logger = LogManager.GetLogger("WorkChecker");

        private DateTime _nextCheck = DateTime.MinValue;
        private DateTime? _notOnDefaultPageSince;
        private bool _uiResponsive = true;
        private bool _notOnDefaultPageLongTime;

        private static UISettings Settings => DependencyManager.Resolve<SettingsManager>()?.Settings.UISettings;

        public bool CheckIfTerminalIsWorking()
        {
            var settings = Settings;
            if (settings == null || !settings.EnableHangMonitoring || DateTime.Now < _nextCheck)
                return _uiResponsive && !_notOnDefaultPageLongTime;
            _nextCheck = DateTime.Now.AddMinutes(settings.HangMonitoringIntervalCheck);

            var responsive = IsUiResponsive();
            if (responsive != _uiResponsive)
            {
                _uiResponsive = responsive;
                AddEvent(responsive ? EventCode.UiThreadIsResponsive : EventCode.UiTheradIsNotRespoding);
            }
            var notOnDefaultPage = IsNotDefaultPageLongTime();
            if (notOnDefaultPage != _notOnDefaultPageLongTime)
            {
                _notOnDefaultPageLongTime = notOnDefaultPage;
                AddEvent(notOnDefaultPage ? EventCode.TerminalNotOnServicesPage : EventCode.TerminalOnDefaultPage);
            }
            return responsive && !notOnDefaultPage;
        }

        public bool IsNotDefaultPageLongTime()
        {
            var manager = DependencyManager.Resolve<IClientServiceManager>();
            if (manager == null || manager.IsDefaultState)
            {
                _notOnDefaultPageSince = null;
                return false;
            }
            if (_notOnDefaultPageSince == null)
                _notOnDefaultPageSince = DateTime.Now;
            return DateTime.Now - _notOnDefaultPageSince.Value > TimeSpan.FromMinutes(Settings?.HangMonitoringIntervalWaitDefalutPage ?? 15);
        }

        /// <summary>
        /// Where there is no UI thread (no WPF application, as under Mono) the check runs in place
        /// and the answer is yes.
        /// </summary>
        public bool IsUiResponsive()
        {
            var answer = Task.Run(() => this.OnUiThread(() => { }));
            try
            {
                return answer.Wait(TimeSpan.FromSeconds(Settings?.HangMonitoringIntervalUiThreadWait ?? 20));
            }
            catch (AggregateException ex)
            {
                Logger.Error("UI-поток недоступен", ex.InnerException);
                return false;
            }
        }

        private static void AddEvent(EventCode code)
        {
            Logger.Info("Состояние терминала: " + code);
            DependencyManager.Resolve<IDBEventManager>()?.AddToEventLog(EventSource.Software, code);
        }
    }
}
