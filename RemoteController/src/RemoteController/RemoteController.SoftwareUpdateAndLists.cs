using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Deployment.Application;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Garvifen.BusinessObjects.Commands;
using Garvifen.BusinessObjects.Enums;
using Garvifen.BusinessObjects.Kiosk;
using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Update;
using Garvifen.BusinessObjects.Service;
using Garvifen.BusinessObjects.Statistic;
using Garvifen.BusinessObjects.SystemEvent;
using Garvifen.BusinessObjects.User;
using Garvifen.BusinessObjects.WatchdogUpdater;
using Garvifen.Common;
using Garvifen.Common.BusinessObjects;
using Garvifen.Dispatcher;
using Garvifen.Dispatcher.Domain;
using Garvifen.TerminalServer.UpdatesService;
using Utilities;
using GenericSkin.Interfaces;
using Interfaces;
using Interfaces.DB;
using Interfaces.DB.Enums;
using Interfaces.Modules;
using Interfaces.Statistic;
using Newtonsoft.Json;
using log4net;
using Utilities.ExtensionHelpers;
using Utilities;
using WindowsHelper;
using AutoReinstallerLibrary;
using ICSharpCode.SharpZipLib.Zip;
using Garvifen.BusinessObjects.Media;
using Garvifen.BusinessObjects.Survey;
using Garvifen.BusinessObjects.UiResources;
using Utilities.ExtensionHelpers;


namespace RemoteController
{
    partial class RemoteController: IRemoteController, IInitializable
    {
        private bool UpdateSoftware(IUpdatesService client)
        {
            _updateCompletedSuccessfully = false;
            _updateProgresLog = new List<string>();
           

            Logger.InfoFormat("Проверка обновления программного обеспечения... Обьем трафика до начала операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage);

            if (command != null)
            {
                command.ExecutedSuccess = true;
                command.ErrorMessage = null;
            }
                

            try
            {
                if (ApplicationDeployment.IsNetworkDeployed)
                {
                    ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString();
                    Logger.InfoFormat("Перевірка оновлень...");
                    _availableVersion = string.Empty;

                    _updateProgress = new SoftwareUpdateProgress();
                    if (command != null)
                        _updateProgress.KioskCommandID = command.KioskCommandID;
                    if (!UpdateApplication())
                    {
                        if (command != null)
                            command.ExecutedSuccess = false;
                    }
                       

                }
                else
                {
                    Logger.Warn("Данное приложение не является приложением ClickOnce");
                    if (command != null)
                    {
                        command.ExecutedSuccess = false;
                        command.ErrorMessage = "Данное приложение не является приложением ClickOnce";
                    }
                }
                   

            }
            catch (Exception exception)
            {
                Logger.Error(exception);
                if (command != null)
                {
                    command.ExecutedSuccess = false;
                    command.ErrorMessage = exception.Message;
                }
            }

            UpdateEvent.WaitOne();

            Logger.InfoFormat("Проверка обновления программного обеспечения завершена. Обьем трафика после завершения операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage);

            if (command != null)
            {
                foreach (string s in _updateProgresLog)
                {
                    command.ErrorMessage += s + "\n";
                }
            }
            SetCommandStatus(client);


            if (_updateCompletedSuccessfully)
            {
                Logger.Info("Перезапуск ПЗ...");
                DefaultPageWaiter.Wait(null, 5);
                DispatcherController.ShutdownDispatcher(ExitReason.ReloadSw, true);
            }

            return _updateCompletedSuccessfully;
        }

        private bool UpdateApplication()
        {
           
            bool result  = false;

                if (ApplicationDeployment.IsNetworkDeployed)
                {
                    
                    UpdateEvent.Reset();
                    ApplicationDeployment updateInfo = ApplicationDeployment.CurrentDeployment;
                    inUpdateProcess = false;

                    try
                    {
                        _updateProgressPercentage = -1;
                        WebClient client = new WebClient();
                        client.DownloadProgressChanged += AdCheckForUpdateProgressChanged;
                        Logger.Info("Завантаження Application manifest...");
                        string xml = client.DownloadString(updateInfo.UpdateLocation);
                        Logger.Info("Завантаження Application manifest завершено.");
                        XDocument xDocument = XDocument.Parse(RemoveBOM(xml));
                        XNamespace asmNamespace = "urn:schemas-microsoft-com:asm.v1";
                        Version newVersion =
                            new Version(
                                xDocument.Descendants(asmNamespace + "assemblyIdentity")
                                    .First()
                                    .Attribute("version")
                                    .Value);
                        _updateProgress.DownloadingDeploymentInformationProgress =
                            _updateProgress.
                                DownloadingApplicationInformationProgress = 100;
                        SendUpdateSoftwareProgress(_updateProgress);
                        if (newVersion != ApplicationDeployment.CurrentDeployment.CurrentVersion)
                        {
                            _availableVersion = newVersion.ToString();
                            Logger.Info($"Доступне оновлення Версія: {newVersion}. Встановлюємо оновлення...");
                            BeginUpdate();
                        }
                        else
                        {
                            SendMessageToUpdateSoftwareProgress("Оновлення відсутні.");
                            UpdateEvent.Set();
                        }

                        result = true;

                    }
                    catch (Exception ex)
                    {
                        SendMessageToUpdateSoftwareProgress("Не вдалося перевірити оновлення. " + ex.Message);
                        Logger.Error(ex);
                        UpdateEvent.Set();
                    }
                }
                return result;

        }

       

        private string RemoveBOM(string xml)
        {
            int index = xml.IndexOf('<');

            if (index > 0)
            {
                xml = xml.Substring(index, xml.Length - index);
            }

            return xml;
        }

        private void AdCheckForUpdateProgressChanged(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            try
            {
                if (e.ProgressPercentage != _updateProgressPercentage)
                {
                    string msgToLog = string.Format("Завантаження: {0}. {1:D}K з {2:D}K завантажено.",
                        "Application manifest",
                        (e.BytesReceived / 1024),
                        (e.TotalBytesToReceive / 1024));

                    Logger.Info(msgToLog);
                    _updateProgressPercentage = e.ProgressPercentage;
                }
                SendUpdateSoftwareProgressAsync(DeploymentProgressState.DownloadingApplicationInformation, e.ProgressPercentage);
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }
        }

        private string GetProgressString(DeploymentProgressState state)
        {
            if (state == DeploymentProgressState.DownloadingApplicationFiles)
                return "Application files";

            else if (state == DeploymentProgressState.DownloadingApplicationInformation)
                return "Application manifest";

            else
                return "Deployment manifest";
        }

        private void AdCheckForUpdateCompleted(object sender, CheckForUpdateCompletedEventArgs e)
        {


            if (e.Error != null)
            {
                Logger.Error("Помилка під час оновлення: " + e.Error.Message, e.Error);
                SendMessageToUpdateSoftwareProgress(e.Error.Message);
                inUpdateProcess = false;
                command.ExecutedSuccess = false;
                UpdateEvent.Set();
                return;
            }


            if (e.Cancelled)
            {
                SendMessageToUpdateSoftwareProgress("Оновлення скасоване");
                inUpdateProcess = false;
                command.ExecutedSuccess = false;
                UpdateEvent.Set();
               
                return;
            }


            if (e.UpdateAvailable)
            {
                _availableVersion = e.AvailableVersion.ToString();
                Logger.Info($"Доступне оновлення Версія: {e.AvailableVersion}. Встановлюємо оновлення...");
                BeginUpdate();
            }
            else
            {
                SendMessageToUpdateSoftwareProgress("Оновлення відсутні.");
                UpdateEvent.Set();
                
            }
        }

        private void BeginUpdate()
        {
            try
            {
                if (inUpdateProcess) return;

                inUpdateProcess = true;
                ApplicationDeployment.CurrentDeployment.UpdateCompleted += (AdUpdateCompleted);
                _updateProgressPercentage = -1;
                ApplicationDeployment.CurrentDeployment.UpdateProgressChanged += AdUpdateProgressChanged;
                ApplicationDeployment.CurrentDeployment.UpdateAsync();
            }
            catch
            {
                UpdateEvent.Set();
            }
        }

        private void AdUpdateProgressChanged(object sender, DeploymentProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage != _updateProgressPercentage)
            {
                string msgToLog = string.Format("{0}: {1:D}K з {2:D}K завантажено - {3:D}%",
                    GetProgressString(e.State),
                    e.BytesCompleted / 1024,
                    e.BytesTotal / 1024,
                    e.ProgressPercentage);

                Logger.Info(msgToLog);
                _updateProgressPercentage = e.ProgressPercentage;
            }

            
            SendUpdateSoftwareProgressAsync(e.State, e.ProgressPercentage);
        }

        private void AdUpdateCompleted(object sender, AsyncCompletedEventArgs e)
        {
            inUpdateProcess = false;

            if (e.Cancelled)
            {
                SendMessageToUpdateSoftwareProgress("Оновлення скасовано.");
                command.ExecutedSuccess = false;
                UpdateEvent.Set();
                return;
            }

            if (e.Error != null)
            {
                Logger.Error("Помилка під час оновлення: " + e.Error.Message, e.Error);
                SendMessageToUpdateSoftwareProgress(e.Error.Message);
                command.ExecutedSuccess = false;
                UpdateEvent.Set();
                return;
            }

            Logger.Info("Оновлення встановленно успішно. Версія:" + _availableVersion);
            _updateProgresLog.Add("Оновлення встановленно успішно. Версія:" + _availableVersion);
            _updateCompletedSuccessfully = true;


            _updateProgress.DownloadingDeploymentInformationProgress =
                _updateProgress.
                    DownloadingApplicationInformationProgress = _updateProgress.DownloadingApplicationFilesProgress = 100;

            _updateProgress.Message = "Оновлення встановленно успішно. Версія:" + _availableVersion; 
            SendUpdateSoftwareProgress(_updateProgress);


            UpdateEvent.Set();
        }

        

        

        private void SendUpdateSoftwareProgress(DeploymentProgressState state, int progressPercentage, string message = null)
        {
            bool shouldSendProgress = false;
            switch (state)
            {
                case DeploymentProgressState.DownloadingDeploymentInformation:

                    if (progressPercentage < _updateProgress.DownloadingDeploymentInformationProgress + 5)
                        return; //to much updates causes oom exception on kiosk 
                    shouldSendProgress = true;
                    _updateProgress.DownloadingDeploymentInformationProgress = progressPercentage;


                    break;
                case DeploymentProgressState.DownloadingApplicationInformation:
                    if (progressPercentage < _updateProgress.DownloadingApplicationInformationProgress + 5)
                        return;
                    shouldSendProgress = true;
                    _updateProgress.DownloadingApplicationInformationProgress = progressPercentage;
                    break;
                case DeploymentProgressState.DownloadingApplicationFiles:
                    if (progressPercentage < _updateProgress.DownloadingApplicationFilesProgress + 5 || progressPercentage == 100)
                        return;
                    shouldSendProgress = true;
                    _updateProgress.DownloadingApplicationFilesProgress = progressPercentage;
                    break;
            }
            _updateProgress.Message = message;
            if (shouldSendProgress)
                SendUpdateSoftwareProgress(_updateProgress);
        }

        private void SendUpdateSoftwareProgressAsync(DeploymentProgressState state, int progressPercentage, string message = null)
        {
            Run.OnBackgroundThread(() => SendUpdateSoftwareProgress(state, progressPercentage, message), 2);
        }

        private void SendUpdateSoftwareProgress(SoftwareUpdateProgress progress)
        {
            try
            {
                using (var client = ConnectionManager.UpdatesService)
                {
                    client.SendSoftwareUpdateProgress(_updateProgress);
                }
            }
            catch (Exception exception)
            {
                Logger.Error(exception);
            }

        }

        private void SendMessageToUpdateSoftwareProgress(string message)
        {
            Logger.Info(message);
            _updateProgresLog.Add(message);
            _updateProgress.Message = message;
            SendUpdateSoftwareProgress(_updateProgress);
        }

        private void UpdateStatisticsTypes(IUpdatesService client)
        {
            IDBStatisticManager dbStatisticManager = DependencyManager.Resolve<IDBStatisticManager>();

            if (command != null)
            {
                command.ExecutedSuccess = true;
                command.ErrorMessage = null;
            }

            Logger.Info($"Обновление данных типов статистики (statistic type) с сервера...");
            try
            {
                List<StatisticType> statisticsTypes = client.GetStatisticsTypes();
                if (statisticsTypes != null)
                {
                    Logger.InfoFormat("Получено с сервера {0} типов статистик", statisticsTypes.Count);

                    if (command != null)
                    {
                        command.ErrorMessage = string.Format("Получено с сервера {0} типов статистики", statisticsTypes.Count);
                    }

                    Logger.Info("Обновляем таблицу...");
                    dbStatisticManager.UpdateStatisticsTypes(statisticsTypes);
                    Logger.Info("Таблица была обновлена");

                    if (callEventsAsync)
                    {
                        asyncOperation.Post(statisticsTypesCallback, null);
                    }
                    else
                    {
                        OnStatisticsTypesUpdated();
                    }
                }
                else
                {
                    Logger.Info("Параметры типов статистик не получены с сервера");
                    if (command != null)
                    {
                        command.ErrorMessage = string.Format("Параметры типов статистик не получены с сервера");
                    }
                }

            }
            catch (Exception e)
            {
                Logger.Error(e.Message);
                if (command != null)
                {
                    command.ExecutedSuccess = false;
                    command.ErrorMessage = e.Message;
                }
            }
            SetCommandStatus(client);
        }

        private void UpdateSurvey(IUpdatesService client)
        {
            IDBSurveyManager dbSurveyManager = DependencyManager.Resolve<IDBSurveyManager>();

            Logger.InfoFormat("Обновление списка профилей... Обьем трафика до начала операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage);
            var surveyProfiles = client.GetSurveyProfile();
            Logger.InfoFormat("Обновление списка профилей... Обьем трафика после завершения операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage);

            Logger.InfoFormat("Обновление списка вопросов... Обьем трафика до начала операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage);
            var surveyQuestionsLink = client.GetSurveyProfileQuestions();
            Logger.InfoFormat("Обновление списка вопросов... Обьем трафика после завершения операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage);

            if (surveyQuestionsLink.IsEmpty())
            {
                Logger.Info("Полученный список профилей пуст");
                dbSurveyManager.ClearSurveyProfiles();
                dbSurveyManager.ClearSurveyQuestions();
                SetCommandStatus(client);
                return;
            }
            else
            {
                Logger.InfoFormat("Обновление списка вопросов... Обьем трафика до начала операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage);
                var surveyQuestion = client.GetSurveyQuestions();
                Logger.InfoFormat("Обновление списка вопросов... Обьем трафика после завершения операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage);

                Logger.InfoFormat("Получено {0} вопросов", surveyQuestion.Count);

                try
                {
                    dbSurveyManager.UpdateSurveyProfile(surveyProfiles, surveyQuestion, surveyQuestionsLink);
                    Logger.Info("Сохранение вопросов завершено");

                    if (command != null)
                    {
                        command.ExecutedSuccess = true;
                        command.ErrorMessage = $"Вопросы успешно сохранены ({surveyQuestion.Count} шт.)";
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e.Message);
                    if (command != null)
                    {
                        command.ExecutedSuccess = false;
                        command.ErrorMessage = e.Message;
                    }
                }
               
            }
            SetCommandStatus(client);
        }

        public InitializePriority InitPriority { get; } = InitializePriority.End;

        private void UpdateUsers(IUpdatesService client)
        {
            IDBUserManager dbUserManager = DependencyManager.Resolve<IDBUserManager>();

            Logger.InfoFormat("Получение списка пользователей с сервера... Обьем трафика до начала операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage);
            List<User> users = client.GetUsersZip().ToList();
            Logger.InfoFormat("Получение списка пользователей с сервера завершено. Обьем трафика после завершения операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage);

            if (command != null)
            {
                command.ExecutedSuccess = true;
                command.ErrorMessage = null;
            }

            if (users.Any())
            {
                Logger.InfoFormat("Получено с сервера {0} пользователей", users.Count);

                if (command != null)
                {
                    command.ErrorMessage = string.Format("Получено с сервера {0} пользователей", users.Count);
                }

                try
                {

                    dbUserManager.UpdateUsers(users);
                    if (callEventsAsync)
                    {
                        asyncOperation.Post(usersUpdatedCallback, null);
                    }
                    else
                    {
                        OnUsersUpdated();
                    }

                }
                catch (Exception e)
                {
                    Logger.Error(e.Message);
                    if (command != null)
                    {
                        command.ExecutedSuccess = false;
                        command.ErrorMessage = e.Message;
                    }
                }
                
            }
            else
            {
                Logger.Info("Список пользователей не получен с сервера");
                if (command != null)
                {
                    command.ErrorMessage = "Список пользователей не получен с сервера";
                }
            }
            SetCommandStatus(client);
        }

        private void UpdateVirtualTokensBinsList(IUpdatesService client)
        {
            var dbKiosk = DependencyManager.Resolve<IDBKioskData>();
            try
            {
                Logger.InfoFormat("Отримання спику бінів віртуальних токенів... Об'єм трафіку до почтку операції: {0}", ConnectionManager.CurrentInterfaceTrafficUsage);
                var currentBinsString = dbKiosk.GetKioskProperty(KioskPropertyKeys.VirtualTokensBinsList);
                var currentBinsHash = string.IsNullOrEmpty(currentBinsString) ? null : DependencyManager.Resolve<ICryptoSystem>().GetMD5Hash(currentBinsString);
                var newBins = client.GetVirtualTokensBinsListResponseZip(currentBinsHash);
                string resultMessage = null;
                if (newBins?.ResponseCode != ResponseCode.StringIsTheSame)
                {
                    if (!string.IsNullOrEmpty(newBins?.VirtualTokensBinsList))
                    {
                        Logger.InfoFormat("Список бінів віртуальних токенів отримано з сервера");
                        dbKiosk.UpdateKioskProperty(KioskPropertyKeys.VirtualTokensBinsList.ToString(), newBins.VirtualTokensBinsList, true);
                        Logger.InfoFormat("Список бінів віртуальних токенів оновлено");

                        if (callEventsAsync)
                            asyncOperation.Post(kioskPropertiesUpdatedCallback, null);
                        else
                            OnKioskPropertiesUpdated();

                        resultMessage = "Список бінів віртуальних токенів успішно оновлено.";
                    }
                    else
                    {
                        resultMessage = "Список бінів віртуальних токенів в актуальному стані.";
                        dbKiosk.UpdateKioskPropertyTimeStamp(KioskPropertyKeys.VirtualTokensBinsList);
                    }
                    VirtualTokensBinsListUpdated();
                }
                else
                {
                    resultMessage = "Список бінів віртуальних токенів в актуальному стані.";
                    dbKiosk.UpdateKioskPropertyTimeStamp(KioskPropertyKeys.VirtualTokensBinsList);
                    VirtualTokensBinsListUpdated();
                }

                Logger.Info(resultMessage);
                if (command != null)
                    command.ErrorMessage = resultMessage;

                SetCommandStatus(client);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
                if (command != null)
                {
                    command.ExecutedSuccess = false;
                    command.ErrorMessage = ex.Message;
                }
            }
        }

        private int UpdateFrequency => _updateFrequency ??= DbKioskPropertiesProvider.GetKioskProperty(KioskPropertyKeys.VirtualTokensBinsListUpdateFrequency).GetValueOrDefault<int>();

        private DateTime? NextUpdateVirtualTokensBinsList
        {
            get
            {
                if (UpdateFrequency == 0) return null;

                if (_nextUpdateVirtualTokensBinsList.HasValue) return _nextUpdateVirtualTokensBinsList;

                DbKioskPropertiesProvider.GetKioskProperty(KioskPropertyKeys.VirtualTokensBinsList, out DateTime? lastUpdateVirtualTokensBinsList);
                lastUpdateVirtualTokensBinsList = lastUpdateVirtualTokensBinsList.HasValue ? lastUpdateVirtualTokensBinsList.Value :DateTime.Now.AddDays(-2);
                _nextUpdateVirtualTokensBinsList = lastUpdateVirtualTokensBinsList.Value.AddDays(UpdateFrequency);
                return _nextUpdateVirtualTokensBinsList;
            }
        }

        public bool NeedUpdateVirtualTokensBinsList
        {
            get
            {
                    return UpdateFrequency != 0 && NextUpdateVirtualTokensBinsList.HasValue &&
                           NextUpdateVirtualTokensBinsList.Value <= DateTime.Now;
            }
        }

        private void VirtualTokensBinsListUpdated()
        {
            _nextUpdateVirtualTokensBinsList = null;
        }

        private void UpdateWatchdogCommand(IUpdatesService client, KioskCommand kioskCommand)
        {
            try
            {
                Logger.Info($@"Виконання команди на оновлення ватчдога утилітою...");

                var args = JsonConvert.DeserializeObject<UpdateWatchdogCommandArgs>(kioskCommand?.RawArgs ?? string.Empty);

                var watchdogInstallUrl = Helpers.GetWatchdogInstallUrl(args?.WinXpInstallUrl, args?.WinInstallUrl);
                var watchdogTaskName = "Watchdog";
                var watchDog = "WatchDog";

                if (AutoReinstaller.Install(watchdogInstallUrl, args?.WaitTime ?? WaitingTime))
                {
                    WindowManager.WaitForInstaller(WaitingTime, watchDog, true);
                    if (Helpers.CheckInstalledMultipleWatchdogs())
                    {
                        Logger.Info(@"Multiple instances installed, delete old ones and rename new ones");
                        var appName = watchdogTaskName;
                        var result = WatchdogReinstaller.ClickOnceUninstaller.UninstallerHelper.Unistall(appName, txt => { Logger.Info($@"{txt}{Environment.NewLine}"); });
                        if (result) Logger.Info($@"App {appName}, not found");
                        else
                        {
                            var result2 = WatchdogReinstaller.ClickOnceUninstaller.UninstallerHelper.Unistall(watchDog,
                                txt => { Logger.Info($@"{txt}{Environment.NewLine}"); });
                            if(result2 ) Logger.Info($@"App {watchDog}, not found");
                        }
                        AutoReinstaller.RenameShortcutWatchdog();
                    }

                    Logger.Info($@"Run new Watсhdog: {Helpers.RunWatchdog()}");

                    command.ExecutedSuccess = true;
                }
                else
                {
                    var errorMsg = @"Installation failed to start.";
                    Logger.Info(errorMsg);
                    command.ErrorMessage = errorMsg;
                    command.ExecutedSuccess = false;
                }

                command.ExecutedTime = DateTime.Now;
                SetCommandStatus(client);
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
                if (command != null)
                {
                    command.ExecutedSuccess = false;
                    command.ErrorMessage = $"Не вдалося оновити Watchdog  {ex.Message}";
                    SetCommandStatus(client);
                }
            }
        }
    }
}
