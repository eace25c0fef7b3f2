using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garvifen.TerminalServer.UpdatesService;
using Interfaces;
using Garvifen.BusinessObjects.Kiosk;
using Utilities.ExtensionHelpers;
using Garvifen.Lj;
using Utilities;
using SettingsConfig;
using log4net;
using Utilities._7zArchiver;
using Garvifen.Dispatcher.Domain;
using System.Reflection;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.Archiver;
using RemoteController.SendLog;
using System.Deployment.Application;
using Interfaces.DB;
using Garvifen.BusinessObjects.SystemEvent;
using Interfaces.Language;
using Newtonsoft.Json;
using RemoteController.Model;

namespace RemoteController
{
    internal partial class RemoteController : IRemoteController, IInitializable
    {
        private void DownloadBasicData(IUpdatesService client)
        {
            // This runs once per controller instance. The flag is set before any step, so a failed
            // step is not retried on a later connection in the same run.
            if (_notFirstConnection)
                return;
            _notFirstConnection = true;

            // Each initial download runs only while the stop event stays unsignalled for 500 ms.
            // If the event is set, the step is skipped and its need-flag stays true.
            if (_needUpdateAddressList)
                if(!controllerEvent.WaitOne(500))
                {
                    Logger.Info("Початкове завантаження списку адрес серверів...");
                    ExecuteRequiredCommand(UpdateAddressTable, client);
                    _needUpdateAddressList = false;
                }

            if (_needUpdateUsers)
                if (!controllerEvent.WaitOne(500))
                {
                    Logger.Info("Початкове завантаження списку сервісних інженерів...");
                    ExecuteRequiredCommand(UpdateUsers, client);
                    _needUpdateUsers = false;
                }

            if (_needUpdateKioskProperties)
                if (!controllerEvent.WaitOne(500))
                {
                    Logger.Info("Початкове завантаження властивостей терміналу...");
                    ExecuteRequiredCommand(UpdateKioskProperties, client);
                    _needUpdateKioskProperties = false;
                    // The fresh properties are re-read only after they have been stored, so the
                    // in-memory copy matches what was just downloaded.
                    ReadKioskProperties();
                }
        }

        private void RestartOS(IUpdatesService client)
        {
            // The wait comes before the status report so the command is confirmed only once the
            // wait has finished. The result is sent before shutdown because this process does not
            // survive the reboot to report it afterwards.
            DefaultPageWaiter.Wait(null, 5);

            if (command == null)
                return;
            command.ExecutedSuccess = true;
            SetCommandStatus(client);

            DispatcherController.ShutdownDispatcher(Interfaces.ExitReason.OperatingSystemReboot, true);
        }

        private void ShutdownOS(IUpdatesService client, KioskCommand kioskCommand)
        {
            Logger.Info("Команда на вимкнення комп'ютера.");

            DefaultPageWaiter.Wait(null, 5);

            // Unlike the restart commands, there is no null check on command here, so a null
            // command makes this line throw.
            command.ExecutedSuccess = true;
            SetCommandStatus(client);

            string biosTime = null;
            if (!string.IsNullOrEmpty(kioskCommand.RawArgs))
            {
                biosTime = new KioskArguments(kioskCommand.RawArgs)["bios_time"];
                TimeSpan time;
                if (!string.IsNullOrEmpty(biosTime) && TimeSpan.TryParse(biosTime, out time))
                {
                    // "bios_time" is a time of day. Its minutes are added to local midnight and
                    // converted to UTC. For example, 07:30 gives today at 07:30 local time, and in
                    // a UTC+2 zone the clock is set to 05:30 UTC.
                    DateTime dateTime = DateTime.Today.AddMinutes(time.TotalMinutes).ToUniversalTime();
                    Logger.Info("Переведення часу на " + dateTime.ToString("T", DateTimeFormatInfo.InvariantInfo));
                    SetSystemTime(dateTime, true);
                }
            }

            Logger.Info("Вимкнення комп'ютера...");
            // The second argument is true only when no "bios_time" was given, so it is false
            // whenever the clock was changed before shutdown.
            DispatcherController.ShutdownDispatcher(Interfaces.ExitReason.OperatingSystemShutdown, string.IsNullOrEmpty(biosTime));
        }

        private void RestartSoftware(IUpdatesService client)
        {
            DefaultPageWaiter.Wait(null, 5);

            if (command == null)
                return;
            command.ExecutedSuccess = true;
            SetCommandStatus(client);

            DispatcherController.ShutdownDispatcher(Interfaces.ExitReason.ApplicationReboot, true);
        }

        private void SendLogsToServer(IUpdatesService client, KioskCommand executingCommand)
        {
            Logger.InfoFormat("Отправка логов терминала на сервер... Обьем трафика до начала операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage.ToString());
            try
            {
                string[] cultureInfoNames = new[] { "en-US", "ru-RU", "uk-UA" };
                KioskArguments kioskArguments = new KioskArguments(executingCommand.RawArgs);
                DateTime from;
                // Each bound is tried against the en-US, ru-RU and uk-UA formats. A missing or
                // unparseable "dateFrom" falls back to DateTime.MinValue, so everything up to
                // "dateTo" is included.
                if (!XDateTime.TryParse(kioskArguments["dateFrom"], cultureInfoNames, out from))
                {
                    from = DateTime.MinValue;
                }
                DateTime to;
                if (!XDateTime.TryParse(kioskArguments["dateTo"], cultureInfoNames, out to))
                {
                    to = DateTime.MaxValue.Date.AddDays(-1);
                }
                // Raising the upper bound to the last millisecond of its day makes "dateTo"
                // inclusive, so a bare date covers that whole day. Without "dateTo" the bound is
                // the day before the last one DateTime holds, so that AddDays(1) stays in range.
                to = to.AddDays(1).AddMilliseconds(-1);
                string isScreenshotEnable = kioskArguments["TakeScreenshot"];
                string isSystemEventLogsEnable = kioskArguments["systemEventLog"];
                string isAppEventLogsEnable = kioskArguments["appEventLog"];
                string isConfigEnable = kioskArguments["config"];
                string isLogsEnable = kioskArguments["logs"];
                string isWatchDogLogsEnable = kioskArguments["SendWatchDogLogs"];

                // Every part is opt-in and is sent only when its argument is exactly "1". Any
                // other value, or a missing key, skips that part.
                if (isScreenshotEnable == "1")
                {
                    var screenshotData = ScreenshotTaker.GetScreenshotData();
                    client.SendLogs(executingCommand.KioskCommandID, "screenshot.jpg", screenshotData);
                }

                if (isSystemEventLogsEnable == "1")
                {
                    var systemLogData = LogsFactory.CreateSystemEventLog(from, to);
                    // An empty export is not archived or sent, so the server receives a file only
                    // when there is data.
                    if (systemLogData.Length > 0)
                    {
                        string filePath;
                        byte[] archive;
                        SevenZipHelper.CreateArhive("system.csv", systemLogData, out filePath, out archive);
                        client.SendLogs(executingCommand.KioskCommandID, filePath, archive);
                    }
                }
                if (isAppEventLogsEnable == "1")
                {
                    var appLogData = LogsFactory.CreateAppEventLog(from, to);
                    if (appLogData.Length > 0)
                    {
                        string filePath;
                        byte[] archive;
                        SevenZipHelper.CreateArhive("application.csv", appLogData, out filePath, out archive);
                        client.SendLogs(executingCommand.KioskCommandID, filePath, archive);
                    }
                }
                if (isConfigEnable == "1")
                {
                    var configData = LogsFactory.CreateConfig();
                    if (configData.Length > 0)
                    {
                        string filePath;
                        byte[] archive;
                        SevenZipHelper.CreateArhive("garvifen.config", configData, out filePath, out archive);
                        client.SendLogs(executingCommand.KioskCommandID, filePath, archive);
                    }
                }
                if (isLogsEnable == "1")
                {
                    foreach (var pair in LogsFactory.CreateLogs(from, to))
                    {
                        string filePath;
                        byte[] archive;
                        // The null-conditional leaves a null file name as null instead of throwing
                        // before the archive is built.
                        SevenZipHelper.CreateArhive(pair.Key?.AddExtensionIfNotEqual(".log"), pair.Value, out filePath, out archive);
                        client.SendLogs(executingCommand.KioskCommandID, filePath, archive);
                    }
                }
                if (isWatchDogLogsEnable == "1")
                {
                    foreach (var pair in LogsFactory.CreateWatcDogLogs(from, to))
                    {
                        string filePath;
                        byte[] archive;
                        SevenZipHelper.CreateArhive(pair.Key?.AddExtensionIfNotEqual(".log"), pair.Value, out filePath, out archive);
                        client.SendLogs(executingCommand.KioskCommandID, filePath, archive);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                Logger.Error(ex.Message, ex.InnerException);
                if (command != null)
                {
                    command.ExecutedSuccess = false;
                    command.ErrorMessage = ex.Message;
                }
            }

            Logger.InfoFormat("Отправка логов терминала на сервер завершена. Обьем трафика после завершения операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage.ToString());

            // The status is reported even after a failure, so the server always learns the
            // outcome. ExecutedSuccess is only ever set to false here, never to true.
            SetCommandStatus(client);
        }

        private void UpdateAddressTable(IUpdatesService client)
        {
            IDBServerAddressManager addressManager = DependencyManager.Resolve<IDBServerAddressManager>();
            Logger.Info("Обновление таблицы серверов...");
            try
            {
                // A null table is not treated as a failure. The stored addresses are kept and the
                // message is reported as informational.
                List<Garvifen.BusinessObjects.Address> addressList = client.GetAddressTable();
                if (addressList != null)
                {
                    Logger.InfoFormat("Таблица серверов была получена. Количество записей: {0}", addressList.Count);
                    if (command != null)
                    {
                        command.ErrorMessage = string.Format("Таблица серверов была получена. Количество записей: {0}", addressList.Count);
                    }
                    addressManager.RefreshAddressesList(addressList);
                }
                else
                {
                    Logger.Info("Таблица была получена как пустое значение. Обновление не будет произведено");
                    if (command != null)
                    {
                        command.ErrorMessage = string.Format("Таблица серверов была получена как пустое значение. Обновление не будет произведено");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                if (command != null)
                {
                    command.ExecutedSuccess = false;
                    command.ErrorMessage = ex.Message;
                }
            }
            var status = string.Empty;
            if (command != null)
            {
                // A null ExecutedSuccess is logged as the error wording, although the command is
                // still reported.
                status = command.ExecutedSuccess.GetValueOrDefault(false) ? "успешно" : "ошибкой";
            }
            Logger.InfoFormat("Обновление таблицы серверов завершено {0}", status);

            SetCommandStatus(client);

        }

        private void UpdateBillAcceptInfos(IUpdatesService client)
        {
            IDBBillsManager billsManager = DependencyManager.Resolve<IDBBillsManager>();
            Logger.InfoFormat("Обновление списка принимаемых купюр... Обьем трафика до начала операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage.ToString());
            // This call is outside the try block, so a transport error here propagates to the
            // caller and no status is set. SafeCount tolerates a null list in the log line.
            List<Garvifen.BusinessObjects.Bills.BillAcceptInfo> list = client.GetBillAcceptInfos();
            Logger.InfoFormat("Получено {0} определений принимаемых купюр", list.SafeCount());

            try
            {
                Logger.Info("Сохраняем список принимаемых купюр в БД");
                var result = billsManager.UpdateBillAcceptInfos(list);
                Logger.Info("Сохранение списка принимаемых купюр завершено");

                // Bill routing is rebuilt only after the new accepted-bill list has been saved,
                // because the routing depends on that stored list.
                PaymentsReceiver.SetBillsRouting();

                if (command != null)
                {
                    command.ExecutedSuccess = true;
                    command.ErrorMessage = string.Format("Сохранено определения для {0} номиналов", result);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                if (command != null)
                {
                    command.ExecutedSuccess = false;
                    command.ErrorMessage = ex.Message;
                }
            }

            SetCommandStatus(client);
        }

        protected ILanguageContext LanguageContext
        {
            get
            {
                return _languageContext ?? (_languageContext = DependencyManager.Resolve<ILanguageContext>());
            }
        }

        private void UpdateKioskConfiguration(IUpdatesService client, KioskCommand kioskCommand)
        {
            try
            {
                Logger.InfoFormat("Выполнение команды на обновление настроек терминала");
                DefaultPageWaiter.Wait(null, 5);

                UpdateConfigurationCommand configuration = JsonConvert.DeserializeObject<UpdateConfigurationCommand>(kioskCommand.RawArgs);
                // DeserializeObject returns null for empty or "null" JSON. That is turned into an
                // exception, so the catch block reports it as a failed command.
                if (configuration == null)
                {
                    throw new ArgumentNullException("Возникла проблема с параметрами команды. Обратитесь в службу поддержки CalleRen.");
                }

                // The language is applied before any settings are copied. An unsupported culture
                // throws here, and the settings stay unchanged.
                if (!string.IsNullOrEmpty(configuration.UiConfiguration.Language))
                {
                    SetLanguage(configuration.UiConfiguration.Language, configuration.UserId);
                }

                UpdateSettings(configuration.NetworkConfiguration, Settings.NetworkSettings);
                UpdateSettings(configuration.LoggerConfiguration, Settings.LoggerSettings);
                UpdateSettings(configuration.ValidatorConfiguration, Settings.ValidatorSettings);
                UpdateSettings(configuration.UiConfiguration, Settings.UISettings);
                UpdateSettings(configuration.DeviceConfiguration, Settings.DeviceSettings);
                UpdateSettings(configuration.PrintersConfiguration, Settings.PrintersSettings);
                UpdateSettings(configuration.PaymentsSettings, Settings.PaymentsSettings);
                string message;
                UpdateShutDownSettings(configuration.TerminalActivity, out message);
                UpdateSettings(configuration.StatisticsSettings, Settings.StatisticsSettings);
                UpdateSettings(configuration.BarcodeReaderSettings, Settings.BarcodeReaderSettings);
                UpdateSettings(configuration.ServiceMenuSettings, Settings.ServiceMenuSettings);

                SettingsManager.Save();

                if (command != null)
                {
                    if (!string.IsNullOrEmpty(message))
                    {
                        // Appending keeps any earlier text together with the schedule warning.
                        // Missing the schedule is a warning only, and the command still succeeds.
                        command.ErrorMessage += message;
                    }
                    command.ExecutedSuccess = true;
                    // The status is sent before the application restarts, because the restart ends
                    // this process.
                    SetCommandStatus(client);
                }

                lock (SettingsManager)
                {
                    SettingsManager.Save();
                }

                Logger.InfoFormat("Перезагрузка ПО");
                DispatcherController.ShutdownDispatcher(Interfaces.ExitReason.ApplicationReboot, true);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                if (command != null)
                {
                    command.ExecutedSuccess = false;
                    command.ErrorMessage = ex.Message;
                    SetCommandStatus(client);
                }
            }            
        }

        private void SetLanguage(string cultureInfo, int? userId)
        {
            Logger.InfoFormat("Обновление параметра Language на {0} пользователем {1}", cultureInfo, userId);
            // An already-active language, compared case-insensitively, is a no-op and is not
            // validated.
            if (string.Equals(Settings.UISettings.Language, cultureInfo, StringComparison.CurrentCultureIgnoreCase)) {
                return;
            }

            LanguageContext.ChangeLanguage(cultureInfo);
            // ChangeLanguage can fall back to another culture. Comparing the resulting name,
            // case-insensitively, detects a rejected value and turns it into a failed command.
            if (LanguageContext.Culture.Name.ToUpper() != cultureInfo.ToUpper())
            {
                throw new ArgumentException("Не удалось изменить язык. Попытка установить неверное значение: <" + cultureInfo + "> которое является недопустимым для данного терминала");
            }
        }

        /// <summary>
        /// Every non-null property of the server model is copied to the local property with the
        /// same name, ignoring case. Null means "leave unchanged". First throws if the local type
        /// has no property with that name, so the two types must have matching properties. A null
        /// local argument is replaced only inside this method, and that new instance is not visible
        /// to the caller.
        /// </summary>
        private static void UpdateSettings<TServer, TLocal>(TServer serverConfiguration, TLocal localConfiguration) where TLocal : new()
        {
            if (serverConfiguration == null)
            {
                return;
            }
            if (localConfiguration == null)
            {
                localConfiguration = new TLocal();
            }

            var serverProperties = typeof (TServer).GetProperties();
            var localProperties = typeof(TLocal).GetProperties();

            foreach (var serverProperty in serverProperties)
            {
                var value = serverProperty.GetValue(serverConfiguration, null);
                if (value != null)
                {
                    localProperties.First(lp => lp.Name.Equals(serverProperty.Name, StringComparison.InvariantCultureIgnoreCase)).SetValue(localConfiguration, value, null);
                }
            }
        }


        /// <summary>
        /// Only non-null server values overwrite local ones. The same server printer settings are
        /// applied to every configured local printer, and nothing happens when no printers exist.
        /// </summary>
        private static void UpdateSettings(Model.PrintersConfiguration server, SettingsConfig.Sections.PrintersSettings local)
        {
            if (server == null)
            {
                return;
            }

            local.EncashCheckCount = server.EncashCheckCount ?? local.EncashCheckCount;
            local.EncashmentCheckType = server.EncashmentCheckType ?? local.EncashmentCheckType;
            local.UsePrinterManager = server.UsePrinterManager ?? local.UsePrinterManager;
            local.WorkWithoutPrinter = server.WorkWithoutPrinter ?? local.WorkWithoutPrinter;
            local.QrErrorCorrectionLevel = server.QrErrorCorrectionLevel ?? local.QrErrorCorrectionLevel;

            if (server.Printer == null)
            {
                return;
            }
            if (!local.Printers.Any())
            {
                return;
            }

            var serverPrinter = server.Printer;
            foreach (var localPrinter in local.Printers)
            {
                localPrinter.CharSize = serverPrinter.CharSize ?? localPrinter.CharSize;
                localPrinter.CheckStatus = serverPrinter.CheckStatus ?? localPrinter.CheckStatus;
                localPrinter.CutAfterPrint = serverPrinter.CutAfterPrint ?? localPrinter.CutAfterPrint;
                localPrinter.Port = serverPrinter.Port ?? localPrinter.Port;
                localPrinter.PrintAsImage = serverPrinter.PrintAsImage ?? localPrinter.PrintAsImage;
                localPrinter.CutAfterPrint = serverPrinter.CutAfterPrint ?? localPrinter.CutAfterPrint;
                localPrinter.UseCommands = serverPrinter.UseCommands ?? localPrinter.UseCommands;
                localPrinter.PrinterMarginLeft = serverPrinter.PrinterMarginLeft ?? localPrinter.PrinterMarginLeft;
                localPrinter.PrinterMarginRight = serverPrinter.PrinterMarginRight ?? localPrinter.PrinterMarginRight;
            }
        }
        private void UpdateShutDownSettings(Model.TerminalActivity terminalActivity, out string message)
        {
            message = null;
            if (terminalActivity == null)
            {
                return;
            }
            // Only the single Schedule entry is replaced. SingleOrDefault throws if there is more
            // than one, which fails the whole configuration command.
            var taskSettings = SettingsManager.Settings.SystemTaskSettings.Settings;
            if (taskSettings == null || taskSettings.All(x => x.EventType != SystemEventType.Schedule))
            {
                message = "Графік активності терміналу не оновлено. Причина: Графік активності не знайдено.";
                Logger.Warn(message);
                return;
            }
            var settings = taskSettings.SingleOrDefault(x => x.EventType == SystemEventType.Schedule);
            var index = Array.IndexOf(taskSettings, settings);
            if (index < 0)
            {
                return;
            }
            // The entry is rebuilt instead of edited, so fields not set here return to their
            // defaults. Missing server values fall back to the current entry. Times are stored in
            // minutes, for example 22:30 becomes 1350.
            var newSettings = new SystemTaskSetting
                              {
                                  EventStartType = (terminalActivity.ShutDownEnabled ?? settings.ExecutedInSpecifiedTimeInterval) ? SystemEventStartType.OnBoot : SystemEventStartType.Disabled,
                                  EventType = SystemEventType.Schedule,
                                  BeginTime = terminalActivity.ShutDownEventTime?.TotalMinutes ?? settings.BeginTime,
                                  EndTime = terminalActivity.ShutDownEventEndTime?.TotalMinutes ?? settings.EndTime,
                                  IsEnabled = terminalActivity.ShutDownEventEnabled ?? settings.IsEnabled,
                                  ExecutedInSpecifiedTimeInterval = terminalActivity.ShutDownEnabled ?? settings.ExecutedInSpecifiedTimeInterval
                              };
            SettingsManager.Settings.SystemTaskSettings.Settings[index] = newSettings;
            lock (SettingsManager)
            {
                SettingsManager.Save();
            }
        }

        private void UpdateEnableRoute(IUpdatesService client, KioskCommand kioskCommand)
        {
            try
            {
                Logger.InfoFormat("Выполнение команды на обновление параметра EnableRoute");
                DefaultPageWaiter.Wait(null, 5);

                KioskArguments kioskArguments = new KioskArguments(kioskCommand.RawArgs);
                // Convert.ToBoolean accepts only "True" or "False" in any case. Any other value
                // throws and is reported as a failure.
                int userId = kioskArguments["user_id"].ToInt();
                bool value = Convert.ToBoolean(kioskArguments["enable_route"]);

                // The value is written both to the database config and to local settings, so the
                // two agree after the restart.
                SettingDbConfig.AddToKioskConfigSettings(Interfaces.DB.Enums.KioskConfigParameters.EnableRoute, value.ToString(), userId);
                Settings.NetworkSettings.EnableRouteUpdating = value;
                SettingsManager.Save();

                if (command != null)
                {
                    command.ExecutedSuccess = true;
                    SetCommandStatus(client);
                }

                Logger.InfoFormat("Обновление параметра EnableRoute на {0} пользователем {1}", value, userId);
                Logger.InfoFormat("Перезагрузка ПО");
                DispatcherController.ShutdownDispatcher(Interfaces.ExitReason.ApplicationReboot, true);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                if (command != null)
                {
                    command.ExecutedSuccess = false;
                    command.ErrorMessage = ex.Message;
                    SetCommandStatus(client);
                }
            }
        }

        protected HashSet<string> KioskComparisonIgnoreList
        {
            get
            {
                if (_kioskComparisonIgnoreList != null)
                    return _kioskComparisonIgnoreList;

                // The stored list is extended with the mandatory keys. When nothing is stored, the
                // mandatory set alone is used, and that result is not cached, so the lookup
                // repeats on each access.
                _kioskComparisonIgnoreList = DependencyManager.Resolve<IDBKioskData>()
                    ?.GetKioskProperty(Interfaces.DB.Enums.KioskPropertyKeys.KioskComparisonIgnoreList)
                    ?.GetHashSet();
                //Это обязательный набор ключей, их может быть меньше, но если пришел ответ в котором нет такого ключа - то это ошибка. Поэтому объединяем два множества
                if(_kioskComparisonIgnoreList!=null)
                    _kioskComparisonIgnoreList.UnionWith(_immutableKioskComparisonIgnoreList);

                return _kioskComparisonIgnoreList ?? _immutableKioskComparisonIgnoreList;
            }
        }

        private void UpdateKioskProperties(IUpdatesService client)
        {
            IDBKioskData kioskData = DependencyManager.Resolve<IDBKioskData>();
            try
            {
                Logger.InfoFormat("Получение свойств терминала с сервера... Обьем трафика до начала операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage.ToString());
                Dictionary<string, string> serverKioskProperties = client.GetKioskInfoListZip();
                if (serverKioskProperties != null)
                {
                    Logger.InfoFormat("Свойства терминала получены с сервера");
                    //Сравним сервер с локально установленными property
                    var localKioskProperties = kioskData.GetAllKioskProperties();
                    // When the server and local properties match, apart from the ignored keys,
                    // nothing is written and no restart happens. Here command is dereferenced
                    // without a null check.
                    if (serverKioskProperties.AreEqualByValues(localKioskProperties, KioskComparisonIgnoreList))
                    {
                        command.ErrorMessage = "На терміналі актуальні властивості і не потребують оновлень.";
                        SetCommandStatus(client);
                    }
                    else
                    {
                        Logger.Info("Є зміни у KioskProperties, оновлюємо їх...");
                        // Payment methods are refreshed after the properties are stored, because
                        // they are derived from the new values.
                        kioskData.UpdateKioskProperties(serverKioskProperties);

                        Logger.InfoFormat("Оновлюємо методи оплати на терміналі...");

                        UpdatePaymentMethodsInternal(client);

                        if (callEventsAsync)
                        {
                            asyncOperation.Post(kioskPropertiesUpdatedCallback, null);
                        }
                        else
                        {
                            OnKioskPropertiesUpdated();
                        }

                        DefaultPageWaiter.Wait(null, 5);

                        SetCommandStatus(client);

                        // A value of "1" (no OS reboot after a property update) restarts only the
                        // application; any other value reboots the operating system.
                        if (kioskData.GetKioskProperty(Interfaces.DB.Enums.KioskPropertyKeys.DisableOSRebootAfterUpdatingKioskProperties) == "1")
                        {
                            DispatcherController.ShutdownDispatcher(Interfaces.ExitReason.ApplicationReboot, true);
                        }
                        else
                        {
                            DispatcherController.ShutdownDispatcher(Interfaces.ExitReason.OperatingSystemReboot, true);
                        }
                    }
                }
                else
                {
                    // When the server returns no properties, no status is sent and the command
                    // stays unreported.
                    Logger.Info("Свойства терминала не получены с сервера");
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                if (command != null)
                {
                    command.ExecutedSuccess = false;
                    command.ErrorMessage = ex.Message;
                }
            }
        }

        private Garvifen.BusinessObjects.Service.ServicePageLangParam[] UnzipLanguages(byte[] zippedLanguages)
        {
            return ArchiverSerializer.ExtractObject<Garvifen.BusinessObjects.Service.ServicePageLangParam[]>(zippedLanguages);
        }

    }
}
