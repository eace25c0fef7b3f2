using Interfaces;
using Interfaces.DB;
using Interfaces.DB.Enums;
using Interfaces.Event;
using Interfaces.Modules;
using Interfaces.PaymentReceiver;
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using BusinessObjects;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using SettingsConfig;
using Utilities;
using System.Xml.Serialization;
using AutoReinstallerLibrary;
using System.Linq;

namespace RemoteController
{
	/// <summary>
	/// Класс реализующий подключение к серверу.
	/// </summary>
	partial class RemoteController : IRemoteController, IInitializable
	{
		#region Events
		/// <summary>
		/// Событие запрета приема платежей
		/// </summary>
		public event EventHandler DisableReceivePayments;
		/// <summary>
		/// Событие разрешения приема платежей
		/// </summary>
		public event EventHandler EnableReceivePayments;
		/// <summary>
		/// Событие обновления 
		/// </summary>
		public event EventHandler KioskPropertiesUpdated;
		/// <summary>
		/// Событие обновления листа видеороликов
		/// </summary>
		public event EventHandler PlayListUpdated;
		/// <summary>
		/// Событие обновления информации о сервисах
		/// </summary>
		public event EventHandler<ServiceUpdateEventArgs> ServicesUpdated;
		/// <summary>
		/// Событие обновления информации о кнопках
		/// </summary>
		public event EventHandler ButtonsInfoUpdated;
		/// <summary>
		/// Событие обновления информации о кнопках
		/// </summary>
		public event EventHandler ButtonsTypeUpdated;
		/// <summary>
		/// Событие обновления информации о пользователях
		/// </summary>
		public event EventHandler UsersUpdated;
		/// <summary>
		/// Событие обновления языков
		/// </summary>
		public event EventHandler LanguagesUpdated;
		/// <summary>
		/// Событие обновления типов статистики
		/// </summary>
		public event EventHandler StatisticsTypeUpdated;
		/// <summary>
		/// Событие обновления параметро сервисов
		/// </summary>
		public event EventHandler ServiceParamsUpdated;
		/// <summary>
		/// Событие обновления скина
		/// </summary>
		public event EventHandler<SkinUpdateEventArgs> SkinUpdated;
		/// <summary>
		///  Событие обновления описаний интерфейса
		/// </summary>
		public event EventHandler UiResourcesUpdated;

		/// <summary>
		///  Событие обновления таймаутов от неактивности
		/// </summary>
		public event EventHandler TerminalActivitiesUpdated;

		#endregion

        #region Реализация IRemoteController

        private IDBKioskData KioskData
		{
			get { return kioskData ?? (kioskData = DependencyManager.Resolve<IDBKioskData>()); }
		}

		/// <summary>
		/// Поле отвечает за необходимость вызова событий в отдельном потоке
		/// Для событий с запретом/разрешением приема платежей данный флаг должен быть выставлен в true
		/// </summary>
		public bool CallEventsAsync
		{
			get { return callEventsAsync; }
			set { callEventsAsync = value; }
		}

		public int PaymentReceiverState { get; set; }

        public bool Initialize()
        {
			Logger.Info("Инициализация модуля...");

			// A repeated Initialize first tears down the running threads so that a second pair of
			// workers is not started.
			if (isInitialized)
            {
	            Logger.Info("Модуль уже был проинициализирован");
	            Uninitialize();
            }

            try
            {
				ReadKioskProperties();

				// Обновлять ли времЯ отключения интерфейса при клике \ тапе .
				var context = DependencyManager.Resolve<ApplicationContext>();
				if (context != null)
				{
					context.ScreenTouched += WindowOnScreenTouched;
				}

				controllerEvent = new ManualResetEvent(false);
				_pauseCommandExecutingEvent = new ManualResetEvent(false);
				_shutdownCommandExecutingEvent = new ManualResetEvent(false);
				statusSenderThread = new Thread(StatusSenderThread) {Name = "StatusSender"}; 
				statusSenderThread.SetApartmentState(ApartmentState.MTA);
				controllerThread = new Thread(RemoteControllerThread) { Name = "RemoteController" };
				controllerThread.SetApartmentState(ApartmentState.MTA);
				statusSenderThread.Start();
                controllerThread.Start();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                // Если возникла ошибка
                // Возвращаем false
                return false;
            }

            // Set only after both threads have started; if anything throws, the method returns
            // false and the flag stays unchanged.
            isInitialized = true;
			Logger.Info("Инициализация модуля выполнена");

            return true;
        }

		private void WindowOnScreenTouched(object sender, EventArgs e)
		{
			_touchTime = DateTime.Now;
		}

		public void Uninitialize()
		{
			Logger.Info("Деинициализация модуля...");
			try
			{
				if (isInitialized)
				{
					// All three events are set before the joins so every wait in the worker
					// threads is released and the threads can exit.
					controllerEvent.Set();
					_shutdownCommandExecutingEvent.Set();
					_pauseCommandExecutingEvent.Set();
					
					// Both threads are joined (a thread that has ended returns at once): one left
					// running would go on working after the stop, into the next start. Mono's
					// IsAlive may be false for a thread that is still running.
					if (controllerThread != null && statusSenderThread != null)
					{
                        // Ждём пока закончит работу текущая команда сервера
             
                        if (!controllerThread.Join(5000))// После ожидания, завершаем процесс принудительно, если он не завершился сам.
                        {
                            Logger.Info("RemoteControllerThread не завершив своє виконання після 5 сек очікування завершуємо його примусово.");
                            controllerThread.Abort();
                        }

                        if (!statusSenderThread.Join(5000))
                        {
                            Logger.Info("StatusSenderThread не завершив своє виконання після 5 сек очікування завершуємо його примусово.");
                            statusSenderThread.Abort();
                        }

					}

					controllerEvent.Close();
					_shutdownCommandExecutingEvent.Close();
					_pauseCommandExecutingEvent.Close();

					if (_dotNetCodeRunner != null)
					{
						_dotNetCodeRunner.Dispose();
					}

					if (_referenceManager != null)
					{
						_referenceManager.Dispose();
					}

					isInitialized = false;
					Logger.Info("Деинициализация модуля выполнена");
				}
				else
				{
					Logger.Info("Модуль еще не был проинициализирован");
				}
			}
			catch(Exception ex)
			{
				Logger.Error(ex);
			}
		}

		public bool IsInitialized
		{
			get { return isInitialized; }
		}

		public bool ReceivePaymentsEnabled { get; private set; }

		private void OnDisableReceivePayments()
		{
			if (DisableReceivePayments != null)
			{
				DisableReceivePayments(this, EventArgs.Empty);
			}
		}

		private void OnEnableReceivePayments()
		{
			if (EnableReceivePayments != null)
			{
				EnableReceivePayments(this, EventArgs.Empty);
			}
		}

		private void OnKioskPropertiesUpdated()
		{
			if (KioskPropertiesUpdated != null)
			{
				KioskPropertiesUpdated(this, EventArgs.Empty);
			}
		}

		private void OnPlayListUpdated()
		{
			if (PlayListUpdated != null)
			{
				PlayListUpdated(this, EventArgs.Empty);
			}
		}

		private void OnButtonsInfoUpdated()
		{
			if (ButtonsInfoUpdated != null)
			{
				ButtonsInfoUpdated(this, EventArgs.Empty);
			}
		}

		private void OnServicesUpdated(bool isExtendedServiceListUpdated = false)
		{
			if (ServicesUpdated != null)
			{
				ServicesUpdated(this, new ServiceUpdateEventArgs(isExtendedServiceListUpdated));
			}
		}
		private void OnUsersUpdated()
		{
			if (UsersUpdated != null)
			{
				UsersUpdated(this, EventArgs.Empty);
			}
		}
		
		private void OnLanguagesUpdated()
		{
			if (LanguagesUpdated != null)
			{
				LanguagesUpdated(this, EventArgs.Empty);
			}
		}

		private void OnSkinUpdated(string skinName)
		{
			if (SkinUpdated != null)
			{
				SkinUpdated(this, new SkinUpdateEventArgs(skinName));
			}
		}

		private void OnUiResourcesUpdated()
		{
			if (UiResourcesUpdated != null)
			{
				UiResourcesUpdated(this, EventArgs.Empty);
			}
		}

		private void OnTerminalActivityUpdated()
		{
			Logger.InfoFormat("Перезапуск системних таймерів.");
			if (TerminalActivitiesUpdated != null)
			{
				TerminalActivitiesUpdated(this, EventArgs.Empty);
			}
		}

        private void OnStatisticsTypesUpdated()
		{
			if (StatisticsTypeUpdated != null)
			{
				StatisticsTypeUpdated(this, EventArgs.Empty);
			}
		}

        private void OnServiceParamsUpdated(bool isExtendedServiceListUpdated = false)
        {
            if (ServiceParamsUpdated != null)
            {
                ServiceParamsUpdated(this, EventArgs.Empty);
                // ServicesUpdated fires here only when ServiceParamsUpdated has subscribers.
                if (ServicesUpdated != null)
                    ServicesUpdated(this, new ServiceUpdateEventArgs(isExtendedServiceListUpdated));
            }
        }

        private void DisableReceivePaymentsCallback(object arg)
        {
            OnDisableReceivePayments();
        }

		private void EnableReceivePaymentsCallback(object arg)
		{
			OnEnableReceivePayments();
		}

		private void KioskPropertiesUpdatedCallback(object arg)
		{
		    OnKioskPropertiesUpdated();
		}

        private void PlayListUpdatedCallback(object arg)
        {
            OnPlayListUpdated();
        }

	    private void ServicesUpdatedCallback(object arg)
	    {
            // Only a boxed true marks the extended service list as updated; null or any other
            // value counts as false.
            OnServicesUpdated(object.Equals(arg, true));
		}

		private void ButtonsInfoUpdatedCallback(object arg)
		{
			OnButtonsInfoUpdated();
		}

		private void UsersUpdatedCallback(object arg)
		{
			OnUsersUpdated();
		}

		private void LanguagesUpdatedCallback(object arg)
		{
			OnLanguagesUpdated();
		}

		private void StatisticsTypesCallback(object arg)
		{
			OnStatisticsTypesUpdated();
		}

        private void ServiceParamsCallback(object arg)
        {
            OnServiceParamsUpdated();
        }

		private void SkinUpdatedCallback(object arg)
		{
			// A non-string argument becomes a null skin name.
			OnSkinUpdated(arg as string);
		}

		private void OnUiResourcesCallback(object arg)
		{
			OnUiResourcesUpdated();
		}

		private void ReadKioskProperties()
        {
			try
			{
				// Period for fetching server commands, in seconds. It falls back to 600 when the
				// value is missing, not numeric, or reading it throws.
				string pingFrequencyStr = KioskData.GetKioskProperty(KioskPropertyKeys.PingFrequency);
				int newPingFrequency;
				if (!string.IsNullOrEmpty(pingFrequencyStr) && int.TryParse(pingFrequencyStr, out newPingFrequency))
					pingFrequency = newPingFrequency;
				else
					pingFrequency = 600;
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
				pingFrequency = 600;
			}
		}

		public string ServerMessage { get; set; }

        protected bool ForceTransitionToServices
        {
            get
            {
                // Read from the database once and cached; only the value "1" turns it on.
                if (!_forceTransitionToServices.HasValue)
                    _forceTransitionToServices = KioskData.GetKioskProperty(KioskPropertyKeys.ForceGoToServicesBeforeAllCommandsAreExecuted) == "1";
                return _forceTransitionToServices.Value;
            }
        }

		/// <summary>
		/// Время обновлено
		/// </summary>
		public void UpdateTime()
		{
			SyncTimeZone();
			// Skips a new sync if the last one was within the past minute. Otherwise all three
			// schedule times are set to now, so the worker connects, fetches commands and syncs
			// time on its next one-second pass.
			if (DateTime.Now >= _timeUpdateDate && DateTime.Now <= _timeUpdateDate.Add(TimeSpan.FromMinutes(1)))
			{
				Logger.InfoFormat("Повторная синхронизация времени не нужна. Текущее время {0}, время последней синхронизации {1}", DateTime.Now, _timeUpdateDate);
				return;
			}

			Logger.InfoFormat("запланирована синхронизация времени при следующем выходе на связь. Текущее время {0}, время последней синхронизации {1}", DateTime.Now, _timeUpdateDate);

			_nextConnectDate = DateTime.Now;
			_nextGetCommands = DateTime.Now;
			_nextTimeSynchronize = DateTime.Now;
		}

		public void SyncTimeZone()
		{
			// Both listed zones are accepted as they stand; any other zone is replaced with "FLE
			// Standard Time".
			if (!new[] { "FLE Standard Time", "GTB Standard Time" }.Contains(TimeZoneInfo.Local.Id))
			{
				Logger.InfoFormat("Часовой пояс отличается. Текущий пояс: " + TimeZoneInfo.Local.Id);
				Logger.InfoFormat("Установка пояса: FLE Standard Time");
				SystemTime.SetSystemTimeZone("FLE Standard Time");
				Logger.InfoFormat("Текщий часовой пояс: " + TimeZoneInfo.Local.Id);
				return;
			}
			Logger.InfoFormat("Синхронизация часового пояса не требуется");
		}

		/// <summary>
		/// Runs TimeSynchronizerThread on a BackgroundWorker; the callback receives its completion,
		/// including any exception in e.Error.
		/// </summary>
		public void SyncUpdateTime(RunWorkerCompletedEventHandler callback)
		{
			var bgWorker = new BackgroundWorker();
			bgWorker.DoWork += TimeSynchronizerThread;
			bgWorker.RunWorkerCompleted += callback;
			bgWorker.RunWorkerAsync();
		}

		/// <summary>
		/// Sets both times to now so the next loop pass connects and fetches commands without
		/// waiting for the period.
		/// </summary>
		public void ForceCommandFetch() { _nextConnectDate = _nextGetCommands = DateTime.Now; }

		#endregion
		#region Мои методы
		/// <summary>
		/// Свойство для быстро доступа к объекту работы с бд.
		/// </summary>
		protected IDBTerminalDataProvider TerminalDataProvider
		{
            get { return _dbTerminalDataProvider ?? (_dbTerminalDataProvider = DependencyManager.Resolve<IDBTerminalDataProvider>()); }
		}

		protected IDBKioskData DbKioskPropertiesProvider
		{
			get { return _dbKioskPropertiesProvider ?? (_dbKioskPropertiesProvider = DependencyManager.Resolve<IDBKioskData>()); }
		}

		protected IPaymentsReceiver PaymentsReceiver
		{
			get { return _paymentsReceiver ?? (_paymentsReceiver = DependencyManager.Resolve<IPaymentsReceiver>()); }
		}

		protected IEncashmentManager EncashmentManager
		{
			get { return _encashmentManager ?? (_encashmentManager = DependencyManager.Resolve<IEncashmentManager>()); }
		}

		protected IDBEventManager EventManager
		{
			get { return _eventManager ?? (_eventManager = DependencyManager.Resolve<IDBEventManager>()); }
		}

		protected Interfaces.Certificates.ICertificateManager CertificateManager
		{
			get { return _certificateManager ?? (_certificateManager = DependencyManager.Resolve<Interfaces.Certificates.ICertificateManager>()); }
		}

		protected IDBServiceManager ServiceInfoProvider
		{
			get { return _dbServiceManager ?? (_dbServiceManager = DependencyManager.Resolve<IDBServiceManager>()); }
		}

		private IEnumerable<int> ServicesInTechnicalBrake
		{
			// Cached after the first read; assign null to make the next read query the database
			// again.
			get { return _servicesInTechnicalBrake ?? (_servicesInTechnicalBrake = ServiceInfoProvider.GetServicesInTechnicalBrake()); }
			set { _servicesInTechnicalBrake = value; }
		}

		/// <summary>
		/// Основной цикл общения с сервером
		/// </summary>
		private void RemoteControllerThread()
		{
			try
			{
				const int emptyCount = 0;
				// Each flag forces a full download of its data set when the local table is empty.
				// On any error every flag is set, so everything is fetched again.
				_needUpdateServicesInfo = TerminalDataProvider.ServicesCount == emptyCount;
				_needUpdateUsers = TerminalDataProvider.ServiceUsersCount == emptyCount;
				_needUpdateKioskProperties = TerminalDataProvider.KioskPropertiesCount == emptyCount || HeaderPropertiesDownloadRequired();
				// The playlist is fetched only when the advertisement player is enabled.
				_needUpdatePlayList = TerminalDataProvider.PlayListFilesCount == emptyCount && Settings.UISettings.AdvertisementPlayerEnabled;
				_needUpdateAddressList = TerminalDataProvider.AddressesCount == emptyCount;
				// Languages are fetched again while the table holds 72 rows or fewer, not only
				// when it is empty.
				_needUpdateDefLeng = TerminalDataProvider.LanguagesCount <= 72;
				_needUpdateSurveys = TerminalDataProvider.SurveyQuestionCount == emptyCount;
				_needUpdateBillAcceptInfos = TerminalDataProvider.BillAcceptInfosCuont == emptyCount;
				_needUpdatePaymentMethods = TerminalDataProvider.PaymentMethodsCount == emptyCount;
				_needUpdateDetailsDictionary = TerminalDataProvider.DetailsDictionaryCount == emptyCount || TerminalDataProvider.BlacklistDetailsDictionaryCount == emptyCount;
			}
			catch (Exception ex)
			{
				Logger.Error(ex);
				_needUpdateServicesInfo = true;
				_needUpdateUsers = true;
				_needUpdateKioskProperties = true;
				_needUpdatePlayList = true;
				_needUpdateAddressList = true;
				_needUpdateDefLeng = true;
				_needUpdateSurveys = true;
				_needUpdateBillAcceptInfos = true;
				_needUpdatePaymentMethods = true;
				_needUpdateDetailsDictionary = true;
			}

			// Loop wakes once a second to check the stop signal; Uninitialize sets controllerEvent
			// so the loop exits within a second once the current action returns. Work runs only
			// while ConnectionManager reports a connection.
			while (!controllerEvent.WaitOne(1000, false))
			{
				if (ConnectionManager.IsConnected)
				{
					ExecuteAction(SendSoftVersion);
					ExecuteAction(SynchronizeTime);
					ExecuteAction(ExecuteServerCommands);
					CheckReceivePaymentsInternal();
				}
			}
		}

		/// <summary>
		/// Проверка разрешения приема платежей
		/// </summary>
		private void CheckReceivePaymentsInternal()
		{
			// While payments are on, they stay on only if the server allows them and the failed
			// attempts are below Settings.NetworkSettings.RetryCount; otherwise acceptance is
			// switched off.
			if (ReceivePaymentsEnabled)
			{
				if (serverAllowReceivePayments && _abortiveAttemptsCount < Settings.NetworkSettings.RetryCount)
					return;

				// Ждём завершения текущего платежа
				for (int i = 0; i <= 60; i++)
				{
					if (!PaymentProcessing.IsBusy)
						break;
					Thread.Sleep(1000);
				}

				// With CallEventsAsync set, the event is posted through asyncOperation so handlers
				// run in its context rather than on this worker thread.
				if (callEventsAsync)
					asyncOperation.Post(disableReceivePaymentsCallback, null);
				else
					OnDisableReceivePayments();

				ReceivePaymentsEnabled = false;
				return;
			}

			// Switching back on is stricter than staying on: it needs zero failed attempts, not
			// merely fewer than RetryCount.
			if (_abortiveAttemptsCount == 0 && serverAllowReceivePayments)
			{
				if (callEventsAsync)
					asyncOperation.Post(enableReceivePaymentsCallback, null);
				else
					OnEnableReceivePayments();

				ReceivePaymentsEnabled = true;
			}
		}

		/// <summary>
		/// Проверка наличия всех обязательных свойств заголовка
		/// </summary>
		private bool HeaderPropertiesDownloadRequired()
		{
			// Returns true if any RequiredHeaderPart name is missing as a key, which triggers a
			// download of kiosk properties.
			foreach (var part in Enum.GetValues(typeof(RequiredHeaderPart)))
			{
				if (!DbKioskPropertiesProvider.HasKey(part.ToString()))
					return true;
			}
			return false;
		}

		#endregion
	}
}
