using AutoMapper;
using log4net;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.Kiosk;
using Garvifen.BusinessObjects.PR;
using Garvifen.TerminalServer.UpdatesService;
using SettingsConfig;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;
using Interfaces.Modules;
using Garvifen.BusinessObjects.Commands;
using Garvifen.BusinessObjects.Media;
using Garvifen.BusinessObjects.Exceptions;
using Garvifen.BusinessObjects.Ad;
using Interfaces.Network;
using Garvifen.Terminal.Modules;
using Garvifen.BusinessObjects.Printers;
using Interfaces.Network.Loader;
using Newtonsoft.Json;
using Interfaces;
using Utilities;
using Utilities.ExtensionHelpers;

namespace RemoteController
{
    /// <summary>
    /// Удаленный контроллер
    /// </summary>
    internal partial class RemoteController : Interfaces.IRemoteController, Interfaces.IInitializable
    {
        #region Static Fields

        /// <summary>
        /// The type-wide logger and the AutoMapper printer settings map are created once per
        /// process. UpdateEvent starts signalled.
        /// </summary>
        static RemoteController()
        {
            Logger = LogManager.GetLogger("RemoteController");
            UpdateEvent = new ManualResetEvent(true);
            AutoMapper.Mapper.Initialize(cfg => cfg.CreateMap<Model.PrinterTypeSettings, Garvifen.BusinessObjects.Printers.PrinterTypeSettings>());
        }
        private string _directoryPath = Garvifen.Lj.DispatcherPathProvider.AppFolder;
        /// <summary>
        /// Starting the planned connect dates at "now" makes the first loop pass connect straight
        /// away.
        /// </summary>
        private DateTime _nextPlannedConnect = DateTime.Now;
        private static bool _notFirstConnection = false;
        private ManualResetEvent ValidatorFloated = new ManualResetEvent(false);
        private bool callEventsAsync = true;
        /// <summary>
        /// Value in seconds. It is both the status loop period and the planned connect interval.
        /// </summary>
        private int pingFrequency = 10;
        private DateTime _nextConnectDate = DateTime.Now;
        private DateTime _nextGetCommands = DateTime.Now;
        private DateTime _nextTimeSynchronize = DateTime.Now;
        private readonly Info.ComputerInfo _computerInfo = new Info.ComputerInfo();
        private static bool _isFirstRunExecuteServerCommands = true;
        private bool _needSendSoftwareVersion = true;
        private bool _needUpdateStatistic = true;
        /// <summary>
        /// Kiosk property keys left out when the kiosk data is compared.
        /// </summary>
        private HashSet<string> _immutableKioskComparisonIgnoreList = new HashSet<string>()
        {
            Interfaces.DB.Enums.KioskPropertyKeys.Timezone.ToString(),
            Interfaces.DB.Enums.KioskPropertyKeys.Currency.ToString(),
            Interfaces.DB.Enums.KioskPropertyKeys.ColourScheme.ToString(),
        };

        #endregion Static Fields

        #region Fields
        private List<string> _updateProgresLog = new List<string>();
        private string _availableVersion = string.Empty;
        private SoftwareUpdateProgress _updateProgress = new SoftwareUpdateProgress();
        /// <summary>
        /// A value of -1 means no update progress has been reported yet.
        /// </summary>
        private int _updateProgressPercentage = -1;
        #endregion Fields


        #region Constructors

        public RemoteController()
        {
            // Captures the creating thread's synchronization context, so that callbacks posted
            // through it run on that thread, for example the UI thread.
            asyncOperation = AsyncOperationManager.CreateOperation(null);
            enableReceivePaymentsCallback = new System.Threading.SendOrPostCallback(EnableReceivePaymentsCallback);
            disableReceivePaymentsCallback = new System.Threading.SendOrPostCallback(DisableReceivePaymentsCallback);
            kioskPropertiesUpdatedCallback = new System.Threading.SendOrPostCallback(KioskPropertiesUpdatedCallback);
            playListUpdatedCallback = new System.Threading.SendOrPostCallback(PlayListUpdatedCallback);
            servicesUpdatedCallback = new System.Threading.SendOrPostCallback(ServicesUpdatedCallback);
            buttonsInfoUpdatedCallback = new System.Threading.SendOrPostCallback(ButtonsInfoUpdatedCallback);
            usersUpdatedCallback = new System.Threading.SendOrPostCallback(UsersUpdatedCallback);
            languagesUpdatedCallback = new System.Threading.SendOrPostCallback(LanguagesUpdatedCallback);
            statisticsTypesCallback = new System.Threading.SendOrPostCallback(StatisticsTypesCallback);
            serviceParamsCallback = new System.Threading.SendOrPostCallback(ServiceParamsCallback);
            skinUpdatedCallback = new System.Threading.SendOrPostCallback(SkinUpdatedCallback);

            uiResourcesUpdatedCallback = new System.Threading.SendOrPostCallback(OnUiResourcesCallback);
        }

        #endregion Constructors

        #region Private Properties
        /// <summary>
        /// Lazily resolved on first use and cached. Access is not locked, so two threads may each
        /// resolve the value once.
        /// </summary>
        private IConnectionManager ConnectionManager
        {
            get
            {
                return connectionManager ?? (connectionManager = DependencyManager.Resolve<Interfaces.Modules.IConnectionManager>());
            }
        }

        private static SettingsManager SettingsManager
        {
            get
            {
                return settingsManager ?? (settingsManager = DependencyManager.Resolve<SettingsManager>());
            }
        }

        private SettingsConfig.Settings Settings
        {
            get
            {
                return setting ?? (setting = DependencyManager.Resolve<SettingsManager>().Settings);
            }
        }

        private Interfaces.DB.IDBSettingsConfig SettingDbConfig
        {
            get
            {
                return settingDbConfig ?? (settingDbConfig = DependencyManager.Resolve<Interfaces.DB.IDBSettingsConfig>());
            }
        }

        private Interfaces.Network.Loader.IMultimediaDownloadManager MultimediaDownloadManager
        {
            get
            {
                return _multimediaDownloadManager ?? (_multimediaDownloadManager = DependencyManager.Resolve<Interfaces.Network.Loader.IMultimediaDownloadManager>());
            }
        }

        private Interfaces.DB.IDBCassetteManager CassetteManager
        {
            get
            {
                return cassetteManager ?? (cassetteManager = DependencyManager.Resolve<Interfaces.DB.IDBCassetteManager>());
            }
        }
        #endregion Private Properties
    }
}
