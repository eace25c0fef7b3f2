using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using Garvifen.BusinessObjects.Kiosk;
using Garvifen.BusinessObjects.Media;
using Garvifen.BusinessObjects.Service;
using Garvifen.TerminalServer.UpdatesService;
using Interfaces;
using Interfaces.DB;
using Interfaces.Language;
using Interfaces.Modules;
using Interfaces.Network.Loader;
using Interfaces.PaymentReceiver;
using log4net;
using SettingsConfig;

namespace RemoteController
{
    /// <summary>
    /// The controller's state and its work with the server: the periodic loop's steps (software
    /// version, time sync, the server's commands) and the dispatch of each command to its handler
    /// by KioskCommandType.
    /// </summary>
    internal partial class RemoteController
    {
        #region Fields

        private static readonly ILog Logger;
        private static readonly ManualResetEvent UpdateEvent;

        /// <summary>
        /// Seconds the watchdog installer is given when the command does not say.
        /// </summary>
        private const int WaitingTime = 300;

        /// <summary>
        /// The server's command being carried out; null between commands and during the required
        /// downloads, so that nothing is reported for those.
        /// </summary>
        private KioskCommand command;

        private readonly AsyncOperation asyncOperation;
        private readonly SendOrPostCallback enableReceivePaymentsCallback;
        private readonly SendOrPostCallback disableReceivePaymentsCallback;
        private readonly SendOrPostCallback kioskPropertiesUpdatedCallback;
        private readonly SendOrPostCallback playListUpdatedCallback;
        private readonly SendOrPostCallback servicesUpdatedCallback;
        private readonly SendOrPostCallback buttonsInfoUpdatedCallback;
        private readonly SendOrPostCallback usersUpdatedCallback;
        private readonly SendOrPostCallback languagesUpdatedCallback;
        private readonly SendOrPostCallback statisticsTypesCallback;
        private readonly SendOrPostCallback serviceParamsCallback;
        private readonly SendOrPostCallback skinUpdatedCallback;
        private readonly SendOrPostCallback uiResourcesUpdatedCallback;

        private Thread statusSenderThread;
        private Thread controllerThread;
        private ManualResetEvent controllerEvent;
        private ManualResetEvent _shutdownCommandExecutingEvent;

        /// <summary>
        /// Holds the planned connect (StatusSender) while it is reset: until the first pass over
        /// the server's commands has ended, and while a command runs.
        /// </summary>
        private ManualResetEvent _pauseCommandExecutingEvent;

        private bool isInitialized;
        private bool inUpdateProcess;
        private bool serverAllowReceivePayments;
        private bool _updateCompletedSuccessfully;
        private bool _isShutdownWithTimeChanging;
        private int _abortiveAttemptsCount;
        private DateTime _timeUpdateDate;
        private DateTime _touchTime;

        private bool _needUpdateServicesInfo;
        private bool _needUpdateUsers;
        private bool _needUpdateKioskProperties;
        private bool _needUpdatePlayList;
        private bool _needUpdateAddressList;
        private bool _needUpdateDefLeng;
        private bool _needUpdateSurveys;
        private bool _needUpdateBillAcceptInfos;
        private bool _needUpdatePaymentMethods;
        private bool _needUpdateDetailsDictionary;

        private int? _updateFrequency;
        private DateTime? _nextUpdateVirtualTokensBinsList;
        private bool? _forceTransitionToServices;
        private HashSet<string> _kioskComparisonIgnoreList;
        private IEnumerable<int> _servicesInTechnicalBrake;
        private string _savedCellData;
        private string _savedBalance;
        private string _phoneNumber;

        private IDisposable _dotNetCodeRunner;
        private IDisposable _referenceManager;

        // Services resolved on first use (see the properties that read them).
        private static SettingsManager settingsManager;
        private SettingsConfig.Settings setting;
        private IDBSettingsConfig settingDbConfig;
        private IConnectionManager connectionManager;
        private IDBCassetteManager cassetteManager;
        private IMultimediaDownloadManager _multimediaDownloadManager;
        private IDBKioskData kioskData;
        private IDBKioskData _dbKioskPropertiesProvider;
        private IDBTerminalDataProvider _dbTerminalDataProvider;
        private IPaymentsReceiver _paymentsReceiver;
        private IEncashmentManager _encashmentManager;
        private IDBEventManager _eventManager;
        private Interfaces.Certificates.ICertificateManager _certificateManager;
        private IDBServiceManager _dbServiceManager;
        private IDBButtonsManager _buttonsManager;
        private IWorkChecker _workChecker;
        private ILanguageContext _languageContext;

        #endregion

        #region Periodic work

        /// <summary>
        /// Runs one step of the periodic work. A failed step is logged and counted as a failed
        /// attempt to work with the server (see CheckReceivePaymentsInternal); the loop goes on.
        /// </summary>
        private void ExecuteAction(Action action)
        {
            try
            {
                action();
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                _abortiveAttemptsCount++;
                Logger.Error(string.Format("Ошибка выполнения {0} (неудачных попыток: {1})", action.Method.Name, _abortiveAttemptsCount), ex);
            }
        }

        /// <summary>
        /// Reports the program's version to the server, once per run.
        /// </summary>
        private void SendSoftVersion()
        {
            if (!_needSendSoftwareVersion)
                return;

            var version = (Assembly.GetEntryAssembly() ?? typeof(RemoteController).Assembly).GetName().Version.ToString();
            Logger.InfoFormat("Отправка версии ПО ({0}) на сервер...", version);
            using (var client = ConnectionManager.UpdatesService)
            {
                client.UpdateSoftwareVersion(new Garvifen.BusinessObjects.SoftwareVersion.SoftwareVersion { Version = version });
            }
            _needSendSoftwareVersion = false;
            Logger.Info("Версия ПО отправлена на сервер");
        }

        /// <summary>
        /// Whether a step planned for next is still to wait. A time further away than one period
        /// was planned with a longer period than the one now read (a new start, new kiosk
        /// properties), and is not waited for.
        /// </summary>
        private bool IsAhead(DateTime next)
        {
            return next > DateTime.Now && next <= DateTime.Now.AddSeconds(pingFrequency);
        }

        /// <summary>
        /// Syncs the time zone and the clock with the server once a period (pingFrequency), or
        /// at once after UpdateTime.
        /// </summary>
        private void SynchronizeTime()
        {
            if (IsAhead(_nextTimeSynchronize))
                return;

            _nextTimeSynchronize = DateTime.Now.AddSeconds(pingFrequency);
            TimeSynchronizerThread(this, EventArgs.Empty);
        }

        /// <summary>
        /// Once a period (pingFrequency), or at once after ForceCommandFetch/UpdateTime: the
        /// required downloads, then the server's pending commands, each carried out by its handler
        /// and reported back with SetCommandStatus. After a failure the next try comes after a tenth
        /// of the period. Each pass, even a failed one, releases the planned connect, and so does
        /// a step with no pass due.
        /// </summary>
        private void ExecuteServerCommands()
        {
            if (IsAhead(_nextGetCommands))
            {
                _pauseCommandExecutingEvent.Set();
                return;
            }

            _nextGetCommands = DateTime.Now.AddSeconds(Math.Max(1, pingFrequency / 10));
            try
            {
                using (var client = ConnectionManager.UpdatesService)
                {
                    DownloadBasicData(client);
                    DownloadRequiredData(client);

                    Logger.InfoFormat("Получение команд с сервера... Обьем трафика до начала операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage);
                    var commands = client.GetCommands() ?? new List<KioskCommand>();
                    Logger.InfoFormat("Получено команд с сервера: {0}", commands.Count);

                    if (commands.Count > 0 && ForceTransitionToServices)
                        TriggerServicesPage();

                    foreach (var kioskCommand in commands)
                    {
                        if (controllerEvent.WaitOne(0))
                            break;

                        _pauseCommandExecutingEvent.Reset();
                        try
                        {
                            ExecuteCommand(client, kioskCommand);
                        }
                        finally
                        {
                            command = null;
                            _pauseCommandExecutingEvent.Set();
                        }
                    }
                }
                _nextGetCommands = DateTime.Now.AddSeconds(pingFrequency);
            }
            finally
            {
                _isFirstRunExecuteServerCommands = false;
                _pauseCommandExecutingEvent.Set();
            }
        }

        /// <summary>
        /// Hands the command to its handler, which reports its status. A command succeeds unless
        /// its handler says otherwise. When a handler throws before it has reported (ExecutedTime
        /// is set on each report), the failure is reported here.
        /// </summary>
        private void ExecuteCommand(IUpdatesService client, KioskCommand kioskCommand)
        {
            command = kioskCommand;
            command.ReceivedTime = DateTime.UtcNow;
            command.ExecutedSuccess = true;
            var commandType = (KioskCommandType)command.CommandID;
            Logger.InfoFormat("Выполнение команды {0} ({1}): {2}", commandType, command.KioskCommandID, command);
            try
            {
                switch (commandType)
                {
                    case KioskCommandType.UpdateDetailsDictionary: UpdateDetailsDictionary(client); break;
                    case KioskCommandType.UpdateAddressTable: UpdateAddressTable(client); break;
                    case KioskCommandType.UpdateBillAcceptInfos: UpdateBillAcceptInfos(client); break;
                    case KioskCommandType.UpdateLanguages: UpdateLanguages(client); break;
                    case KioskCommandType.UpdatePlayList: UpdatePlayList(client); break;
                    case KioskCommandType.UpdateStatisticsTypes: UpdateStatisticsTypes(client); break;
                    case KioskCommandType.UpdateSurvey: UpdateSurvey(client); break;
                    case KioskCommandType.UpdateUsers: UpdateUsers(client); break;
                    case KioskCommandType.UpdateVirtualTokensBinsList: UpdateVirtualTokensBinsList(client); break;
                    case KioskCommandType.UpdateTerminalEvaluationSettings: UpdateTerminalEvaluationSettings(client, command); break;
                    case KioskCommandType.UpdateServices: UpdateServices(client); break;
                    case KioskCommandType.UpdateService: UpdateService(client, command); break;
                    case KioskCommandType.UpdatePaymentMethods: UpdatePaymentMethods(client); break;
                    case KioskCommandType.UpdateUiResources: UpdateUiResources(client, command); break;
                    case KioskCommandType.DownloadBanners: DownloadBanners(client, command); break;
                    case KioskCommandType.DownloadFilm: DownloadFilm(client); break;
                    case KioskCommandType.UpdateKioskProperties: UpdateKioskProperties(client); break;
                    case KioskCommandType.UpdateKioskConfiguration: UpdateKioskConfiguration(client, command); break;
                    case KioskCommandType.UpdateNfcSettings: UpdateNfсSettings(client, command); break;
                    case KioskCommandType.UpdateSkin: UpdateSkin(client, command); break;
                    case KioskCommandType.UpdateTerminalActivitySettings: UpdateTerminalActivitySettings(client, command); break;
                    case KioskCommandType.UpdateEnableRoute: UpdateEnableRoute(client, command); break;
                    case KioskCommandType.UpdateVirtualPortSecurity: UpdateVirtualPortSecurity(client); break;
                    case KioskCommandType.RestartOS: RestartOS(client); break;
                    case KioskCommandType.ShutdownOS: ShutdownOS(client, command); break;
                    case KioskCommandType.RestartSoftware: RestartSoftware(client); break;
                    case KioskCommandType.UpdateSoftware: UpdateSoftware(client); break;
                    case KioskCommandType.UpdateWatchdog: UpdateWatchdogCommand(client, command); break;
                    case KioskCommandType.GenerateCertificate: GenerateCertificate(client, command); break;
                    case KioskCommandType.ReinitializeValidator: ReinitializeValidator(client); break;
                    case KioskCommandType.PerformRemoteEncashment: PerformRemoteEncashment(client, command); break;
                    case KioskCommandType.SendLogsToServer: SendLogsToServer(client, command); break;
                    case KioskCommandType.ExecuteQuery: ExecuteQuery(client); break;
                    default:
                        Logger.WarnFormat("Неизвестная команда: {0}", command.CommandID);
                        command.ExecutedSuccess = false;
                        command.ErrorMessage = string.Format("Неизвестная команда: {0}", command.CommandID);
                        SetCommandStatus(client);
                        break;
                }
            }
            catch (Exception ex) when (!(ex is ThreadAbortException) && kioskCommand.ExecutedTime == null)
            {
                Logger.Error(string.Format("Ошибка выполнения команды {0} ({1})", commandType, kioskCommand.KioskCommandID), ex);
                command = kioskCommand;
                command.ExecutedSuccess = false;
                command.ErrorMessage = ex.Message;
                SetCommandStatus(client);
            }
        }

        /// <summary>
        /// Runs a handler for a download the kiosk needs itself, with no server command behind it:
        /// nothing is reported, and a failure is only logged.
        /// </summary>
        private void ExecuteRequiredCommand(Action<IUpdatesService> requiredCommand, IUpdatesService client)
        {
            var executingCommand = command;
            command = null;
            try
            {
                requiredCommand(client);
            }
            catch (ThreadAbortException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("Ошибка выполнения {0}", requiredCommand.Method.Name), ex);
            }
            finally
            {
                command = executingCommand;
            }
        }

        /// <summary>
        /// The data sets found empty when the controller started (the _needUpdate* flags that
        /// DownloadBasicData leaves) are downloaded once; the virtual tokens bins list whenever it
        /// is due.
        /// </summary>
        private void DownloadRequiredData(IUpdatesService client)
        {
            var required = new List<KeyValuePair<bool, Action<IUpdatesService>>>
            {
                new KeyValuePair<bool, Action<IUpdatesService>>(_needUpdateDefLeng, UpdateLanguages),
                new KeyValuePair<bool, Action<IUpdatesService>>(_needUpdateServicesInfo, UpdateServices),
                new KeyValuePair<bool, Action<IUpdatesService>>(_needUpdateDetailsDictionary, UpdateDetailsDictionary),
                new KeyValuePair<bool, Action<IUpdatesService>>(_needUpdateBillAcceptInfos, UpdateBillAcceptInfos),
                new KeyValuePair<bool, Action<IUpdatesService>>(_needUpdatePaymentMethods, UpdatePaymentMethods),
                new KeyValuePair<bool, Action<IUpdatesService>>(_needUpdatePlayList, UpdatePlayList),
                new KeyValuePair<bool, Action<IUpdatesService>>(_needUpdateSurveys, UpdateSurvey),
            };
            _needUpdateDefLeng = _needUpdateServicesInfo = _needUpdateDetailsDictionary = _needUpdateBillAcceptInfos =
                _needUpdatePaymentMethods = _needUpdatePlayList = _needUpdateSurveys = false;

            foreach (var download in required.Where(o => o.Key))
            {
                if (controllerEvent.WaitOne(0))
                    return;
                Logger.InfoFormat("Начальная загрузка данных: {0}", download.Value.Method.Name);
                ExecuteRequiredCommand(download.Value, client);
            }

            if (NeedUpdateVirtualTokensBinsList)
                ExecuteRequiredCommand(UpdateVirtualTokensBinsList, client);
        }

        /// <summary>
        /// Stores the services the server has put on a technical break; when the set changed, the
        /// screens are told that the services changed.
        /// </summary>
        private void SetTechnicalBreaks(IEnumerable<ServiceTechnicalBreak> technicalBreaks)
        {
            var before = ServicesInTechnicalBrake?.ToList() ?? new List<int>();
            ServiceInfoProvider.UpdateServicesInTechnicalBrake(technicalBreaks ?? Enumerable.Empty<ServiceTechnicalBreak>());
            ServicesInTechnicalBrake = null;
            var after = ServicesInTechnicalBrake?.ToList() ?? new List<int>();
            if (!new HashSet<int>(before).SetEquals(after))
            {
                Logger.InfoFormat("Сервисы на техническом перерыве: {0}", string.Join(",", after));
                PostServicesUpdated();
            }
        }

        /// <summary>
        /// The SID of the Windows user, for the planned connect; null where it can't be read (not
        /// Windows).
        /// </summary>
        private static string UserSidOf(WindowsIdentity identity)
        {
            try
            {
                return identity.User == null ? null : identity.User.Value;
            }
            catch (NotImplementedException)
            {
                return null;
            }
        }

        #endregion

        #region IRemoteController

        /// <summary>
        /// Sets the system clock; time is taken as UTC unless it is marked local. With
        /// timeChangeForDelayStart the clock is being set for a timed start after shutdown, and
        /// the time sync leaves it alone from then on.
        /// </summary>
        public void SetSystemTime(DateTime time, bool timeChangeForDelayStart = false)
        {
            _isShutdownWithTimeChanging = timeChangeForDelayStart;
            var utc = time.Kind == DateTimeKind.Local ? time.ToUniversalTime() : time;
            var st = new Utilities.SystemTime.SYSTEMTIME
            {
                year = (short)utc.Year,
                month = (short)utc.Month,
                day = (short)utc.Day,
                hour = (short)utc.Hour,
                minute = (short)utc.Minute,
                second = (short)utc.Second,
                milliseconds = (short)utc.Millisecond
            };
            Utilities.SystemTime.SetSystemTime(ref st);
        }

        /// <summary>
        /// Checks every media file the local database knows and downloads those that are missing
        /// or damaged (md5, size).
        /// </summary>
        public void DownloadVerificationMultimedia()
        {
            var multimedias = Utilities.DependencyManager.Resolve<IDBMultimediaManager>()?.GetMultimedias() ?? new List<Multimedia>();
            var invalid = multimedias.Where(o => !MultimediaDownloadManager.ValidateMediaFile(o)).ToList();
            Logger.InfoFormat("Проверено файлов: {0}, нуждаются в загрузке: {1}", multimedias.Count, invalid.Count);
            if (invalid.Count > 0)
                Logger.InfoFormat("Загружено файлов: {0}", MultimediaDownloadManager.BeginDownload(invalid));
        }

        #endregion
    }
}
