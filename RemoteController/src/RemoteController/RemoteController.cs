#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Interfaces;
using Interfaces.DB;
using Interfaces.DB.Enums;
using Interfaces.Device;
using Interfaces.Device.Readers.Nfc;
using Interfaces.Modules;
using Interfaces.Network.Loader;
using Interfaces.Event;
using Interfaces.PosTerminal;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.Kiosk;
using Garvifen.BusinessObjects.Media;
using Garvifen.BusinessObjects.Service;
using Garvifen.BusinessObjects.UiResources;
using Garvifen.BusinessObjects.Archiver;
using Garvifen.BusinessObjects.СustomerRatings;
using Garvifen.Dispatcher.Domain.Features;
using Garvifen.Lj;
using Garvifen.TerminalServer.UpdatesService;
using RemoteController.Model;
using SettingsConfig;
using Utilities;
using Utilities.ExtensionHelpers;
using GenericSkin.Interfaces;
using log4net;
using Newtonsoft.Json;
using Utilities.Evaluation;

#endregion

namespace RemoteController
{
    internal partial class RemoteController : IRemoteController, IInitializable
    {
        /// <summary>
        /// Завантаження словника реквізитів з сервера
        /// </summary>
        /// <param name="client"></param>
        private void UpdateDetailsDictionary(IUpdatesService client)
        {
            Logger.Info("Завантаження словнику реквізитів з сервера");
            var dbManager = DependencyManager.Resolve<IDBDetailsManager>();
            try
            {
                var details = client.GetDetailsDictionary();
                // An empty or null dictionary leaves the stored data unchanged rather than
                // clearing it. The same holds for the blacklist below.
                if (details != null && details.Count() > 0)
                {
                    Logger.InfoFormat("Отримано {0} реквізитів з сервера.", details.Count());
                    dbManager.UpadateDetailsDictionary(details);
                }

                // The blacklist is fetched only if the details call did not throw. An exception
                // there skips the blacklist and is reported as the command error.
                var blacklistDetails = client.GetBlacklistDetailsDictionary();
                if (blacklistDetails != null && blacklistDetails.Any())
                {
                    Logger.InfoFormat("Отримано {0} прихованих реквізитів з сервера.", blacklistDetails.Count());
                    dbManager.UpdateBlacklistDetailsKeys(blacklistDetails);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                // If no exception occurs, this method never sets ExecutedSuccess, so the command
                // keeps its earlier value.
                if (command != null)
                {
                    command.ExecutedSuccess = false;
                    command.ErrorMessage = ex.Message;
                }
            }

            Logger.InfoFormat("Оновлення словнику реквізитиів завершено.");
            SetCommandStatus(client);
        }

        /// <summary>
        /// Оновлення налаштувань NFC Reader
        /// </summary>
        /// <param name="client"></param>
        /// <param name="kioskCommand"></param>
        private void UpdateNfсSettings(IUpdatesService client, KioskCommand kioskCommand)
        {
            Logger.Info("Завантаження налутвань для NFC сервера...");
            try
            {
                var enableReadNFC = false;
                var hasNfc = false;
                var devModel = string.Empty;
                using (var deviceManager = DependencyManager.Resolve<IDeviceSearchManager<INfcReader>>())
                {
                    // A missing argument, or any value other than "1", turns NFC use off.
                    if (!String.IsNullOrEmpty(kioskCommand.RawArgs))
                    {
                        var args = new KioskArguments(kioskCommand.RawArgs);
                        var boolStr = args["use_nfc_reader"];
                        enableReadNFC = (!string.IsNullOrEmpty(boolStr) && boolStr == "1");
                    }
                    // The setting is saved before the device search, so the choice persists even
                    // when no reader is found.
                    SettingsManager.Settings.DeviceSettings.UseNfcReader = enableReadNFC;
                    SettingsManager.Save();

                    if (enableReadNFC)
                    {
                        Logger.Info("Вмикаємо викорисання NFC Reader.");
                        if (deviceManager.Device.IsInitialized)
                        {
                            Logger.Info("NFC Reader є в системі.");
                            hasNfc = true;
                        }
                        else
                        {
                            Logger.Info("NFC Reader не знайдено, починаємо пошук...");
                            if (deviceManager.Search())
                            {
                                Logger.Info("NFC Reader знайдено.");
                                hasNfc = true;
                            }
                            else Logger.Info("NFC Reader не знайдено.");
                        }
                        if (hasNfc)
                        {
                            devModel = deviceManager.Device.GetModel();
                        }
                    }
                    else
                    {
                        Logger.Info("Вимикаємо викорисання NFC Reader.");
                    }
                    // The found flag is set on the device whether NFC was enabled or disabled, so
                    // disabling also marks the reader as not found.
                    deviceManager.Device.ІsFound = hasNfc;
                }
                // A missing reader still counts as success. Only the message tells whether a
                // reader was found.
                command.ExecutedSuccess = true;
                if (enableReadNFC)
                {
                    command.ErrorMessage = hasNfc
                        ? "NFC Reader знайдено " + (!string.IsNullOrEmpty(devModel) ? "(" + devModel + ")" : string.Empty) +
                          "."
                        : "NFC Reader не знайдено.";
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

            Logger.InfoFormat("Завантаження налутвань для NFC сервера завершено.");
            SetCommandStatus(client);
        }

        /// <summary>
        /// Обновление списка PaymentMethods
        /// </summary>
        /// <param name="client"></param>
        private void UpdatePaymentMethods(IUpdatesService client)
        {
            var result = UpdatePaymentMethodsInternal(client);

            if (command != null)
            {
                command.ExecutedSuccess = result.Success;
                // For a successful result, Result holds the number of saved payment methods, for
                // example "(5 шт.)".
                command.ErrorMessage = result.Success ? string.Format("PaymentMethods успешно сохранены ({0} шт.)", result.Result) : result.Message;
            }

            SetCommandStatus(client);
        }

        /// <summary>
        /// Обновление списка PaymentMethods
        /// </summary>
        /// <param name="client"></param>
        private DomainCommandResult<int> UpdatePaymentMethodsInternal(IUpdatesService client)
        {
            using (var paymentManager = DependencyManager.Resolve<IPosPaymentManager>())
            {
                // The hardware serial from the POS payment manager is passed to the domain
                // command. The manager is disposed after Execute returns.
                var hardwareSerial = paymentManager.GetSerial();

                var updatePaymentMethodsInternalCommand = DependencyManager.Resolve<IUpdatePaymentMethodsDomainCommand>();

                Logger.Info("Обновление списка PaymentMethods... " + string.Format("Обьем трафика до начала операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage));
                var result = updatePaymentMethodsInternalCommand.Execute(hardwareSerial);
                Logger.Info("Обновление списка PaymentMethods... " + string.Format("Обьем трафика после завершения операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage));
                return result;
            }
        }

        private void UpdateService(IUpdatesService client, KioskCommand kioskCommand)
        {
            var statusSent = false;
            try
            {
                var dbManager = DependencyManager.Resolve<IDBServiceManager>();
                var dbMultimedia = DependencyManager.Resolve<IDBMultimediaManager>();

                Logger.InfoFormat($"Оновлення сервісів... Об'єм трафіку до початку операції: {ConnectionManager.CurrentInterfaceTrafficUsage}");

                var updateOnlyTheseServiceIds = new List<int>();

                if (!String.IsNullOrEmpty(kioskCommand.RawArgs))
                {
                    var args = new KioskArguments(kioskCommand.RawArgs);
                    // Non-numeric ids and zero both become 0 and are dropped, so an argument like
                    // "a,0" leaves the list empty.
                    var updatedServiceList = args["services_to_update"]?.GetList();
                    updateOnlyTheseServiceIds = updatedServiceList?
                            .Select(x => int.TryParse(x, out var number) ? number : 0)?
                            .Where(x => x != 0)?
                            .ToList() ?? updateOnlyTheseServiceIds;
                }

                // When no valid ids are given, nothing is updated, and the command keeps whatever
                // status it already had.
                if (updateOnlyTheseServiceIds.Any())
                {
                    Logger.Info("Сервіси які необхідно оновити: " + updateOnlyTheseServiceIds.AggregatedStringWithSeparator(",") + ".");
                    // Hashes are requested only for the listed ids. The answer is a compressed
                    // archive that is unpacked into a list.
                    var servicesHashArchive = client.GetServicesInfoHashZip(new GetServicesInfoHashArgs { ServiceIds = updateOnlyTheseServiceIds });
                    var servicesInfoHashResult = (new ArchiverSerializer<List<ServiceInfoHash>>()).ExtractObject(servicesHashArchive);
                    Logger.Info($"З сервера отримано хеші {servicesInfoHashResult.Count} сервісів.");
                    var servicesInfoHashes = dbManager.ExistingServices;

                    // Starts at 200 so that the first service that passes integrity pushes the
                    // counter to 201 and posts the services update at once. After that a post
                    // happens about every 200 services.
                    int saveDataCounter = 200;

                    // When the local store holds no services, nothing is filtered out and every
                    // hash from the server counts as needing an update.
                    if (servicesInfoHashes.Any())
                    {
                        // Keeps a server hash only when the local hash differs or is empty.
                        // Because of operator precedence the condition reads (TryGetValue &&
                        // differs) || empty, so a service missing locally is kept too: TryGetValue
                        // leaves currHash null, and an empty check on null is true.
                        servicesInfoHashResult = servicesInfoHashResult
                            .Where(x => servicesInfoHashes.TryGetValue(x.ServiceId, out var currHash) && currHash != x.ServiceHash ||
                                        String.IsNullOrEmpty(currHash))
                            .ToList();
                    }

                    if (servicesInfoHashResult.Count == 0)
                    {
                        Logger.Info("Всі сервіси в актуальному стані.");
                        if (command != null)
                        {
                            command.ErrorMessage += "Всі сервіси в актуальному стані.";
                        }
                    }
                    else
                    {
                        int updatedCounter = 0;
                        int fails = 0;
                        int filesCounter = 0;
                        string emptyImageErrors = String.Empty;
                        string filesErrors = String.Empty;
                        int tryCounter = 0;
                        var savedServiceIds = new HashSet<int>();
                        TriggerServicesPage();
                        // Each pass retries the whole filtered list. Services already saved in an
                        // earlier pass are skipped by the check inside the loop, so only the
                        // ones that failed are fetched again. There are at most three passes, with
                        // tryCounter at 0, 1 and 2.
                        do
                        {
                            // fails is reset on each pass, so after the loop it holds only the
                            // failures from the last pass, and that is the count reported to the
                            // server.
                            fails = 0;
                            Logger.InfoFormat($"Виявлено {servicesInfoHashResult.Count} потребуючих оновлення. Спроба оновлення ({tryCounter++})");
                            foreach (var serviceToUpdate in servicesInfoHashResult)
                            {
                                try
                                {
                                    Logger.InfoFormat($"Отримання сервісу №{serviceToUpdate.ServiceId} і його комісій... Об'єм трафіку до початку операції: {ConnectionManager.CurrentInterfaceTrafficUsage}");
                                    // servicesInfoHashes is the snapshot read before the loop, so
                                    // it is never refreshed in this method.
                                    servicesInfoHashes.TryGetValue(serviceToUpdate.ServiceId, out var curHash);
                                    if (!savedServiceIds.Contains(serviceToUpdate.ServiceId) && (String.IsNullOrEmpty(curHash) || serviceToUpdate.ServiceHash != curHash))
                                    {
                                        var serviceArchive = client.GetServicesInfoItemZip(serviceToUpdate.ServiceId);
                                        
                                        // A null archive is skipped without counting a failure, so
                                        // it does not cause another pass.
                                        if (serviceArchive == null)
                                        {
                                            continue;
                                        }
                                        var serviceInfo = ArchiverSerializer.ExtractObject<ServiceInfo>(serviceArchive);



                                        if (serviceInfo == null || serviceInfo.Service == null)
                                        {
                                            Logger.Info($"Не вдалося завантажити сервіс №{serviceToUpdate.ServiceId}");
                                            continue;
                                        }
                                        // The old rows are deleted before the new info is written,
                                        // so stale commissions or multimedia rows for this service
                                        // do not stay next to the new ones.
                                        Logger.Info($"Видаляємо сервіс: {serviceToUpdate.ServiceId}.");
                                        dbManager.DeleteServiceInfoById(serviceToUpdate.ServiceId);
                                        dbManager.UpdateServicesInfo(serviceInfo, serviceToUpdate.ServiceHash);

                                        // ValidateIntegrity decides whether this service counts
                                        // toward the periodic post. If it does not pass, the
                                        // service is left for the multimedia download stage below.
                                        if (ValidateIntegrity(serviceInfo.Service.ServiceID, dbManager, dbMultimedia))
                                        {
                                            saveDataCounter++;
                                            if (saveDataCounter > 200)
                                            {
                                                PostServicesUpdated();
                                                saveDataCounter = 0;
                                            }
                                        }
                                        Logger.InfoFormat($"Отримання сервісу №{serviceToUpdate.ServiceId}  і його комісій з серверу завершено. Об'єм трафіку після завершення операції: {ConnectionManager.CurrentInterfaceTrafficUsage}");
                                        updatedCounter++;
                                        savedServiceIds.Add(serviceToUpdate.ServiceId);
                                    }
                                }
                                catch (CommunicationObjectFaultedException ex)
                                {
                                    fails++;
                                    Logger.Error("CommunicationObjectFaultedException: " + ex.Message);
                                    Logger.Error(ex);
                                }
                                catch (TimeoutException ex)
                                {
                                    fails++;
                                    Logger.Error("TimeoutException: " + ex.Message);
                                    Logger.Error(ex);
                                }
                                catch (Exception ex)
                                {
                                    fails++;
                                    Logger.Error(ex);
                                }
                            }
                        }
                        while (fails > 0 && tryCounter < 3);

                        // The counter is reset to 200 so the download stage also posts after its
                        // first successful service.
                        saveDataCounter = 200;

                        var notValidServices = dbManager.NotValidServicesList;
                        if (notValidServices.Any())
                        {
                            tryCounter = 0;
                            TriggerServicesPage();
                            // Each pass downloads files for every service still marked not valid.
                            // The list is read again from the database at the end of each pass, so
                            // services fixed in a pass drop out of the next one.
                            do
                            {
                                // filesErrors is cleared on each pass, so the final message lists
                                // only the services that failed on the last pass.
                                filesErrors = String.Empty;
                                Logger.InfoFormat($"Виявлено {notValidServices.Count} сервісів потребуючих. Спроба оновлення ({tryCounter++})");
                                foreach (var notValidServiceId in notValidServices)
                                {
                                    Logger.InfoFormat($"Завантаження файлів для сервісу {notValidServiceId} з FTP... Об'єм трафіку до початку операції: {ConnectionManager.CurrentInterfaceTrafficUsage}");
                                    var filesForService = dbMultimedia.MultimediasForService(notValidServiceId);
                                    try
                                    {
                                        filesCounter += MultimediaDownloadManager.BeginDownload(filesForService);
                                        saveDataCounter++;
                                        if (saveDataCounter > 200)
                                        {
                                            PostServicesUpdated();
                                            saveDataCounter = 0;
                                        }
                                    }
                                    catch (CommunicationObjectFaultedException ex)
                                    {
                                        filesErrors += (filesErrors.Length > 0 ? "," : "") + notValidServiceId;
                                        Logger.InfoFormat($"Сервіс {notValidServiceId} є невалідним, integrity_data = 0");
                                        Logger.Error("Не вдалося завантажити файл. CommunicationObjectFaultedException: "
                                                     + ex.Message);
                                    }
                                    catch (TimeoutException ex)
                                    {
                                        filesErrors += (filesErrors.Length > 0 ? "," : "") + notValidServiceId;
                                        Logger.InfoFormat($"Не вдалося завантажити файл. Сервіс {notValidServiceId} є невалідний, integrity_data = 0");
                                        Logger.Error("TimeoutException: " + ex.Message);
                                    }
                                    catch (Exception ex)
                                    {
                                        filesErrors += (filesErrors.Length > 0 ? "," : "") + notValidServiceId;
                                        Logger.Error(ex.Message, ex);
                                        Logger.InfoFormat($"Не вдалося завантажити файл. Сервіс {notValidServiceId} є невалідний, integrity_data = 0");
                                        // tryCounter has already been incremented in the log line,
                                        // so 2 here means the second pass. Missing multimedia is
                                        // logged as an event only once, on that pass.
                                        if (tryCounter == 2 && ex is MultimediaNotFoundException)
                                        {
                                            EventManager.AddToEventLog(EventSource.RemoteController,  EventCode.Controller_MultimediaNotFaund, $"ServId:{notValidServiceId};");
                                        }
                                    }
                                    finally
                                    {
                                        var faultedFilesForService = filesForService?.Where(x => x.DownloadResultId != 0);
                                        // Files with a DownloadResultId other than zero are logged
                                        // one by one as events, only on the second pass.
                                        if (tryCounter == 2 && faultedFilesForService != null && faultedFilesForService.Any())
                                        {
                                            foreach (var faultedFileForService in faultedFilesForService)
                                            {
                                                // Лог по невалідним файлам (додавання у подію з кодом EventCode.Controller_MultimediaFile=1600)
                                                EventManager.AddToEventLog(EventSource.RemoteController, EventCode.Controller_MultimediaFile,  $"ServId:{notValidServiceId};{faultedFileForService.MultimediaId}={faultedFileForService.DownloadResultId};{faultedFileForService.ErrorMessage};");
                                            }
                                        }
                                    }

                                    // Файли завантажені та валідні, відмічаємо сервіс як такий, що має правильну цілісність та можна користуватися
                                    // також, коли файлів нема зовсім (створений сервіс на сервері, але картинку ніхто не завантажив)
                                    if (!filesForService.Any(x => x.HasError))
                                    {
                                        Logger.InfoFormat($"Сервіс {notValidServiceId} є невалідний, integrity_data = 1");
                                        dbManager.UpdateServiceIntegrity(notValidServiceId, true);
                                    }

                                    Logger.InfoFormat($"Завантаження файлів для сервісу {notValidServiceId} з FTP зевершено. Об'єм трафіку після завершення операції: {ConnectionManager.CurrentInterfaceTrafficUsage}");
                                }
                                notValidServices = dbManager.NotValidServicesList;
                            }
                            while (notValidServices.Any() && tryCounter < 3);
                        }

                        // Clears unused data only after both stages. This runs only when at least
                        // one service needed an update.
                        dbManager.ClearUnusedData();
                        Logger.Info($"Успешно обновленно {updatedCounter} сервисов");


                        if (command != null)
                        {
                            
                            // Success needs all of these: no service left not valid, no fetch
                            // failures on the last pass, and no file errors. emptyImageErrors is
                            // never filled in, so it never blocks success.
                            command.ExecutedSuccess = notValidServices.Count == 0 && fails == 0 &&
                                                      String.IsNullOrEmpty(filesErrors) &&
                                                      String.IsNullOrEmpty(emptyImageErrors);
                            command.ErrorMessage = String.Empty;
                            command.ErrorMessage += servicesInfoHashResult.Count > 0 ? $"Всього сервісів: {servicesInfoHashResult.Count}\r\n" : String.Empty;
                            command.ErrorMessage += updatedCounter > 0 ? $"\t✅ Оновлено: {updatedCounter}\r\n" : String.Empty;
                            command.ErrorMessage += fails > 0 ? $"\t❗️ Не завантажено: {fails}\r\n" : String.Empty;
                            command.ErrorMessage += notValidServices.Count > 0 ? $"\t⚙️ Без картинки: {notValidServices.Count} сервіси ({String.Join(", ", notValidServices.Select(x => x.ToString()).ToArray())})\r\n" : String.Empty;
                            command.ErrorMessage += !String.IsNullOrEmpty(filesErrors) ? $"⚙️ Сервіси по яких завантаження картинки завершилося помилкою: {filesErrors}\r\n" : String.Empty;
                            command.ErrorMessage += filesCounter > 0 ? $"✅ Завантажено картинок: {filesCounter}\r\n" : String.Empty;
                        }
                    }

                }

                Logger.InfoFormat($"Оновлення сервісів... Об'єм трафіку після завершення операції: {ConnectionManager.CurrentInterfaceTrafficUsage}");
                // The status is sent before the final post, so the server gets the result even if
                // the post throws. An exception earlier in the method sends a failed status.
                SetCommandStatus(client);
                statusSent = true;

                // The services update is posted even when the list was empty or nothing changed.
                PostServicesUpdated(true);

            }
            catch (Exception ex)
            {
                Logger.Error("Помилка під час оновлення сервісів. " + ex.Message, ex);
                if (!statusSent)
                {
                    if (command != null)
                    {
                        command.ExecutedSuccess = false;
                        command.ErrorMessage = ex.Message;
                    }
                    SetCommandStatus(client);
                }
            }
        }

        /// <summary>
        /// Команда на зміну скіна
        /// </summary>
        /// <param name="client"></param>
        /// <param name="kioskCommand"></param>
        private void UpdateSkin(IUpdatesService client, KioskCommand kioskCommand)
        {
            bool executedSuccess = false;
            var errorMessages = string.Empty;
            var newSkinName = string.Empty;
            var userId = string.Empty;
            if (!String.IsNullOrEmpty(kioskCommand.RawArgs))
            {
                var args = new KioskArguments(kioskCommand.RawArgs);
                userId = args["user_id"]?.ToString();
                newSkinName = args["skin_name"]?.ToString();
            }

            Logger.InfoFormat("Зміна скіна user_id = {0}, skin = {1}.", userId, newSkinName);

            Dictionary<string, ISkin> dependenciesOfType = new Dictionary<string, ISkin>();

                       // If a skin name is stored in the BlockChangingSkin property and it matches
                       // an installed skin, any skin change is refused, whatever skin is
                       // requested.
                       string blockedSkin = kioskData.GetKioskProperty(KioskPropertyKeys.BlockChangingSkin);

            // An empty skin name sends a failed status with an empty message.
            if (!string.IsNullOrEmpty(newSkinName))
            {
                try
                {
                    // ToDictionary throws on duplicate skin names. The exception is caught below,
                    // and its message becomes the command error.
                    dependenciesOfType = DependencyManager.DependenciesOfType<ISkin>().ToDictionary(o => o.Name, o => o);

                    if (!string.IsNullOrEmpty(blockedSkin) && dependenciesOfType.ContainsKey(blockedSkin))
                    {
                        errorMessages += $"На терміналі заборонено змінювати скін";
                    }
                    else
                    {
                        if (dependenciesOfType.ContainsKey(newSkinName))
                        {
                            UpdateSkin(newSkinName);
                            executedSuccess = true;
                        }
                        else
                        {
                            errorMessages += $"Скін {newSkinName} не знайдено.";
                        }
                    }
                }
                catch (Exception ex)
                {
                    errorMessages = ex.Message;
                }
            }

            if (command != null)
            {
                command.ExecutedSuccess = executedSuccess;
                command.ErrorMessage = errorMessages;
            }
            SetCommandStatus(client);
        }

        private void UpdateSkin(string name)
        {
            // When events are raised asynchronously, the skin change is posted through
            // asyncOperation and this method returns at once, without waiting for the handler to
            // finish.
            if (callEventsAsync)
            {
                asyncOperation.Post(skinUpdatedCallback, name);
                return;
            }

            OnSkinUpdated(name);
        }

        #region Terminal Sutting Down Settings

        private void UpdateTerminalActivitySettings(IUpdatesService client, KioskCommand kioskCommand)
        {
            try
            {
                Logger.InfoFormat("Виконання команди на оновлення налаштувань активності терміналу.");

                // RawArgs must be JSON for a TerminalActivity. A null or "null" payload gives a
                // null activity, which is turned into an exception below.
                var activity = JsonConvert.DeserializeObject<TerminalActivity>(kioskCommand.RawArgs);

                if (activity == null)
                {
                    throw new ArgumentNullException("Неможливо виконати команду. Передано неправильні аргументи.");
                }

                string errorMessage;
                UpdateShutDownSettings(activity, out errorMessage);
                // The status is sent only when a command exists. The activity event fires in
                // either case.
                if (command != null)
                {
                    if (!string.IsNullOrEmpty(errorMessage))
                    {
                        command.ErrorMessage += errorMessage;
                        command.ExecutedSuccess = false;
                    }
                    else
                    {
                        command.ExecutedSuccess = true;
                    }
                    SetCommandStatus(client);
                }

                // Handlers are notified after the status is sent, so an exception here leads to a
                // second, failed status.
                OnTerminalActivityUpdated();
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

        #endregion

        #region Terminal Evaluations
        /// <summary>
        /// Завантаження налаштувань оцінки роботи терміналу з сервера
        /// </summary>
        /// <param name="client"></param>
        private void UpdateTerminalEvaluationSettings(IUpdatesService client, KioskCommand kioskCommand)
        {
            try
            {
                Logger.InfoFormat("Виконання команди на оновлення налаштувань оцінки роботи терміналу...");
                // Dereferences command without a null check. If command is null, this throws, and
                // the catch only logs.
                command.ExecutedSuccess = false;

                var evCfg = client.GetEvaluationConfig();
                if (evCfg != null)
                {
                    var dbManager = DependencyManager.Resolve<IDBTerminalEvaluations>();
                    dbManager.UpdateEvaluationConfig(evCfg);
                    TerminalEvaluationHelper.Reload();
                    // Messages are appended to any text already on the command, not written over
                    // it.
                    command.ErrorMessage += $"Завантажено {evCfg.Count} налаштувань.";
                    command.ExecutedSuccess = true;
                }
                else
                {
                    command.ErrorMessage += "Не вдалося завантажити налаштування.";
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
            finally
            {
                // The status is sent from finally, so it goes out on success, on failure and on
                // exceptions.
                SetCommandStatus(client);
                Logger.InfoFormat("Виконання команди на оновлення налаштувань оцінки роботи терміналу завершено.");
            }
        }

        #endregion

        #region UiResources

        /// <summary>
        /// Завантаження словника UI Resources з сервера
        /// </summary>
        /// <param name="client"></param>
        private void UpdateUiResources(IUpdatesService client, KioskCommand kioskCommand)
        {
            Logger.Info("Завантаження словнику UI Resources з сервера...");
            var dbManager = DependencyManager.Resolve<IDBUiResourcesManager>();
            var dbMultimedia = DependencyManager.Resolve<IDBMultimediaManager>();
            int downloaded = 0;
            try
            {
                bool setToDefault = false;

                if (!String.IsNullOrEmpty(kioskCommand.RawArgs))
                {
                    var args = new KioskArguments(kioskCommand.RawArgs);
                    var boolStr = args["set_ui_resources_to_default"];
                    setToDefault = (!string.IsNullOrEmpty(boolStr) && boolStr == "1");
                }

                if (setToDefault)
                {
                    Logger.Info("Встановлення ресурсів за замовчуванням...");
                    // Resetting to defaults only clears the overrides. No resources are
                    // downloaded.
                    dbManager.ClearOverrideResources();
                }
                else
                {
                    var overrideResources = client.GetUiResources();
                    if (overrideResources != null)
                    {
                        dbManager.UpdateOverrideResources(overrideResources);

                        var mediaFileForOverride = overrideResources.Select(x => x.Multimedia).ToList();

                        dbMultimedia.UpdateMultimedia(mediaFileForOverride);

                        int tries = 0;
                        // Counts only the files whose local copy fails validation. When that count
                        // is zero, no download is attempted.
                        int totalMediaDownload = mediaFileForOverride.Count(x => !MultimediaDownloadManager.ValidateMediaFile(x));
                        if (totalMediaDownload > 0)
                        {
                            do
                            {
                                try
                                {
                                    // The whole list is passed on each try. The loop stops once
                                    // the downloaded total reaches the count of invalid files, or
                                    // after three tries.
                                    downloaded += MultimediaDownloadManager.BeginDownload(mediaFileForOverride.ToList());
                                }
                                catch (Exception)
                                {
                                    // ignored
                                }
                                tries++;
                            } while (downloaded < totalMediaDownload && tries < 3);
                        }
                    }
                }

                // Handlers are notified even after a reset to defaults, so the screen picks up the
                // change.
                UpdateUiResources();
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

            Logger.InfoFormat("Завантаження словнику UI Resources з сервера завершено.");
            // The status is sent even on success, where ExecutedSuccess keeps the value it already
            // had.
            SetCommandStatus(client);
        }

        /// <summary>
        /// Сповіщення про оновлення UI Resources
        /// </summary>
        private void UpdateUiResources()
        {
            if (callEventsAsync)
            {
                // With async events, the notification is posted through asyncOperation with no
                // argument, and this method returns without waiting.
                asyncOperation.Post(uiResourcesUpdatedCallback, null);
                return;
            }

            OnUiResourcesUpdated();
        }

        private void UpdateVirtualPortSecurity(IUpdatesService client)
        {
            try
            {
                Logger.InfoFormat("Выполнение команды на обновление безопасности работы с портами");

                var secureState = SettingDbConfig.GetConfigValue(KioskConfigParameters.VirtualPortSecurity);
                // With no stored value, the setting is written as "False" rather than toggled.
                if (String.IsNullOrEmpty(secureState))
                {
                    SettingDbConfig.AddToKioskConfigSettings(KioskConfigParameters.VirtualPortSecurity, "False");
                }
                else
                {
                    // Each command flips the stored flag. A value that is not "True" or "False"
                    // makes Convert.ToBoolean throw, and that is reported as a failure.
                    var currentValue = Convert.ToBoolean(secureState);
                    SettingDbConfig.AddToKioskConfigSettings(KioskConfigParameters.VirtualPortSecurity, (!currentValue).ToString());
                }

                if (command != null)
                {
                    command.ExecutedSuccess = true;
                    SetCommandStatus(client);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                if (command != null)
                {
                    command.ExecutedSuccess = false;
                    command.ErrorMessage = ex.Message;
                    SetCommandStatus(client);
                }
            }
        }
        #endregion
    }
}
