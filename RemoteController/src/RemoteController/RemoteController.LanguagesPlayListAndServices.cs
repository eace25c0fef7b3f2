using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Timers;
using Interfaces;
using Interfaces.DB;
using Interfaces.Event;
using Interfaces.Modules;
using Interfaces.Network.Loader;
using log4net;
using Newtonsoft.Json;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.Archiver;
using Garvifen.BusinessObjects.Kiosk;
using Garvifen.BusinessObjects.Media;
using Garvifen.BusinessObjects.PlayList;
using Garvifen.BusinessObjects.Service;
using Garvifen.Common.BusinessObjects;
using Garvifen.TerminalServer.UpdatesService;
using Utilities;
using Utilities.ExtensionHelpers;

namespace RemoteController
{
    internal partial class RemoteController : IRemoteController, IInitializable
    {
        private void UpdateLanguages(IUpdatesService client)
        {
            Logger.Info("Получение языков по умолчанию с сервера.");
            IDBLanguageManager dbLanguageManager = DependencyManager.Resolve<IDBLanguageManager>();

            try
            {
                int batchId = 0;
                List<ServicePageLangParam> allLanguages = new List<ServicePageLangParam>();

                // Pages through the languages by passing the largest LangDictID of the previous
                // batch as the next batch key; the loop ends on the first empty batch. For
                // example, if batch 0 returns IDs 1..50, the next request uses 50. If the server
                // keeps returning the same top ID, the loop never ends.
                for (ServicePageLangParam[] servicePageLangParams; !(servicePageLangParams = UnzipLanguages(client.GetLanguagesBatchZip(batchId))).IsEmpty();)
                {
                    // The Max must be taken before the batch is appended, because it becomes the
                    // key for the next request.
                    batchId = servicePageLangParams.Max(o => o.LangDictID);
                    Logger.InfoFormat("Получено {0} языков, мин ID {1}, макс. ID {2}", servicePageLangParams.Length,
                                      servicePageLangParams.Min(o => o.LangDictID), batchId);
                    allLanguages.AddRange(servicePageLangParams);
                }

                Logger.InfoFormat("С сервера получено {0} языков по умолчанию", allLanguages.Count);
                if (command != null)
                {
                    command.ErrorMessage = string.Format("С сервера получено {0} языков по умолчанию", allLanguages.Count);
                }

                // Languages are written only after every batch has been read. A failure in any
                // batch skips the write completely, so the stored table is never partly replaced.
                dbLanguageManager.UpdateLanguages(allLanguages);
                if (callEventsAsync)
                {
                    asyncOperation.Post(languagesUpdatedCallback, null);
                }
                else
                {
                    OnLanguagesUpdated();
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
            Logger.InfoFormat("Обновление таблицы языков завершено");


            SetCommandStatus(client);
        }

        /// <summary>
        ///     Получает с сервера список воспроизведения рекламы (список объектов типа PlayListItem)
        ///     и передает его менеджеру рекламы для обновления.
        /// </summary>
        /// <param name="client"></param>
        private void UpdatePlayList(IUpdatesService client)
        {
            IDBAdvertisementManager advertisementManager = DependencyManager.Resolve<IDBAdvertisementManager>();
            
            // Получаем плейлист воспроизведения рекламы, загруженный на сервере
            Logger.InfoFormat("Обновление списка файлов воспроизведения с сервера... Обьем трафика до начала операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage);
            List<PlayListItem> playList = client.GetPlayList();
            // A null playlist is only logged, and the stored playlist stays as it is. An empty
            // list is passed on to the manager.
            if (playList != null)
            {
                Logger.InfoFormat("Количество полученных файлов воспроизведения: {0}", playList.Count);
                if (command != null)
                {
                    command.ErrorMessage = string.Format("Количество полученных файлов воспроизведения: {0}", playList.Count);
                }

                try
                {
                    // Обновление плейлиста
                    advertisementManager.UpdatePlayList(playList);

                    if (callEventsAsync)
                    {
                        asyncOperation.Post(playListUpdatedCallback, null);
                    }
                    else
                    {
                        OnPlayListUpdated();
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
            else
            {
                Logger.Info("Полученный с сервера список воспроизведения пуст");
                if (command != null)
                {
                    command.ErrorMessage = string.Format("Полученный с сервера список воспроизведения пуст");
                }
            }

            SetCommandStatus(client);
        }

        /// <summary>
        /// Resolved lazily and cached in the field on first use.
        /// </summary>
        protected IDBButtonsManager ButtonsManager => _buttonsManager ?? (_buttonsManager = DependencyManager.Resolve<IDBButtonsManager>());

        private void UpdateServices(IUpdatesService client)
        {
            Stopwatch stopwatch = Stopwatch.StartNew();
            IDBServiceManager dbServiceManager = DependencyManager.Resolve<IDBServiceManager>();
            IDBMultimediaManager dbMultimediaManager = DependencyManager.Resolve<IDBMultimediaManager>();
            Dictionary<int, List<IMultimedia>> newAndModifiedServicesMultimedia = new Dictionary<int, List<IMultimedia>>();
            #region Sync Buttons

            Logger.InfoFormat("Получение хешей кнопок с сервера... Обьем трафика до начала операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage);
            List<ButtonHash> newButtonsHashes = client.GetButtonHashes().ToList();
            List<ButtonHash> existingButtonsHashes = ButtonsManager.GetButtonHashes();
            // A button counts as new or changed when its hash differs from the stored one or its
            // id is not stored at all. Buttons with the same id and hash are not downloaded again.
            IList<int> newAndModifiedButtons = newButtonsHashes.Where(nb => existingButtonsHashes.Any(eb => eb.ButtonId == nb.ButtonId && !eb.Hash.Equals(nb.Hash)) || existingButtonsHashes.All(eb => eb.ButtonId != nb.ButtonId)).Select(x => x.ButtonId).ToList();
            // This query is lazy. It is evaluated only at the delete loop near the end, after the
            // button and service work has run, and it still uses the two hash lists taken here.
            IEnumerable<int> deletedButtonsIds = existingButtonsHashes.Where(eb => newButtonsHashes.All(nb => nb.ButtonId != eb.ButtonId)).Select(x => x.ButtonId);

            Logger.InfoFormat("Получение новых и измененных кнопок... Обьем трафика до начала операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage);
            //Получение новых и измененных кнопок
            foreach (int newAndModifiedButtonId in newAndModifiedButtons)
            {
                ButtonInfo buttonInfo = client.GetButtonInfo(newAndModifiedButtonId);
                Logger.InfoFormat("Обновление кнопки {0} - {1}", buttonInfo.ID, buttonInfo.Name);
                dbServiceManager.UpdateButtonsInfo(buttonInfo);

                List<IMultimedia> buttonMultimedia = new List<IMultimedia>();
                AddButtonImageToDownloadList(buttonMultimedia, buttonInfo.HotImage);
                AddButtonImageToDownloadList(buttonMultimedia, buttonInfo.LogoImage);
                AddButtonImageToDownloadList(buttonMultimedia, buttonInfo.NormalImage);
                AddButtonImageToDownloadList(buttonMultimedia, buttonInfo.UniversalImage);
                AddButtonImageToDownloadList(buttonMultimedia, buttonInfo.TopButtonImage);
                // Dictionary.Add throws on a duplicate id. The server hash list must therefore
                // list each ButtonId only once, or the whole update stops here.
                newAndModifiedServicesMultimedia.Add(newAndModifiedButtonId, buttonMultimedia);
            }
            Logger.InfoFormat("Получение новых и измененных кнопок. Обьем трафика после завершения операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage);
            #endregion

            #region Sync Services

            //получение списка изменившихся сервисов
            Logger.InfoFormat("Получение хешей сервисов и комиссий с сервера... Обьем трафика до начала операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage);
            byte[] servicesHashesZip = client.GetServicesInfoHashZip();
            List<ServiceInfoHash> servicesHashes = new ArchiverSerializer<List<ServiceInfoHash>>().ExtractObject(servicesHashesZip);
            int successProcessedServices = 0;
            int serviceProcessErrors = 0;
            int countDownloadedImages = 0;
            string serviceImageErrors = string.Empty;
            string buttonImageErrors = string.Empty;
            int serviceCommandPostTryCounter = 0;
            if (servicesHashes != null)
            {
                Logger.InfoFormat("С сервера получены хеши для {0} сервисов", servicesHashes.Count);
                int countOfAllServices = servicesHashes.Count;

                #region Удаляем сервисы, которые не существую на сервере

                Logger.Info("Получение списка сервисов, которые нужно загрузить с сервера...");
                Dictionary<int, string> existing = dbServiceManager.ExistingServices;
                // ToList takes a snapshot of the ids first, so deleting rows does not change the
                // sequence being looped over. Services the server no longer has are removed before
                // the changed ones are loaded.
                foreach (int serviceId in existing.Select(x => x.Key).Except(servicesHashes.Select(x => x.ServiceId)).ToList())
                {
                    Logger.Info($"Удаляем сервис: {serviceId}");
                    dbServiceManager.DeleteServiceInfoById(serviceId);
                }

                #endregion

                // Starting at 200 makes the first service that passes the integrity check take the
                // counter to 201 and post a services-updated event at once. After that an event is
                // posted only after every further 201 valid services, so the UI is refreshed early
                // and then in batches.
                int servicesPostCounter = 200;
                //оставить в списке только сервисы, которых не хватает или у которых изменился хеш
                if (existing.Any())
                {
                    // Keeps a server service only if its stored hash differs or it has no stored
                    // hash. A service missing locally fails TryGetValue, so hash is null and
                    // IsNullOrEmpty keeps it. When nothing is stored locally the filter is skipped
                    // and every server service is fetched.
                    servicesHashes = servicesHashes.Where(x => (existing.TryGetValue(x.ServiceId, out var hash) && hash != x.ServiceHash) || string.IsNullOrEmpty(hash)).ToList();
                }

                if (servicesHashes.Count > 0)
                {
                    //подаем команду на отображения страничек с сервисами
                    TriggerServicesPage();
                    // Runs at most three passes over the same filtered list, stopping early after
                    // a pass with no errors. serviceProcessErrors holds only the last pass, and
                    // that value decides the final command result.
                    do
                    {
                        serviceProcessErrors = 0;
                        Logger.InfoFormat("Обнаружено {0} сервисов требующих обновления. Попытка обновления ({1})", servicesHashes.Count, serviceCommandPostTryCounter++);

                        //Получение новых и измененных сервисов
                        foreach (ServiceInfoHash serviceInfoHash in servicesHashes)
                        {
                            try
                            {
                                Logger.InfoFormat("Получение сервиса №{0} и его комиссий с сервера... Обьем трафика до начала операции: {1}", serviceInfoHash.ServiceId, ConnectionManager.CurrentInterfaceTrafficUsage);
                                // Services that a previous pass already replaced are not skipped,
                                // because existing was read before the loop. Each retry fetches
                                // every listed service again and counts it in
                                // successProcessedServices again.
                                existing.TryGetValue(serviceInfoHash.ServiceId, out string h);
                                if (string.IsNullOrEmpty(h) || serviceInfoHash.ServiceHash != h)
                                {
                                    byte[] serviceInfoZip = client.GetServicesInfoItemZip(serviceInfoHash.ServiceId);
                                    if (serviceInfoZip == null)
                                    {
                                        // A null archive is skipped without being counted as an
                                        // error, so it does not trigger another pass.
                                        continue;
                                    }

                                    ServiceInfo serviceInfo = ArchiverSerializer.ExtractObject<ServiceInfo>(serviceInfoZip);
                                    if (serviceInfo == null || serviceInfo.Service == null)
                                    {
                                        Logger.Info($"Не удалось загрузить сервис №{serviceInfoHash.ServiceId}");
                                        continue;
                                    }

                                    Logger.Info($"Удаляем сервис {serviceInfoHash.ServiceId}");
                                    // The old row is deleted before the new info is written, so
                                    // the new data replaces the old instead of merging with it. If
                                    // UpdateServicesInfo throws, the service stays deleted until
                                    // the next run.
                                    dbServiceManager.DeleteServiceInfoById(serviceInfoHash.ServiceId);

                                    dbServiceManager.UpdateServicesInfo(serviceInfo, serviceInfoHash.ServiceHash);
                                    #region Проверка целостности файлов сервиса
                                    // A service is only marked valid here if its media files are
                                    // already on disk. Otherwise it stays in NotValidServicesList
                                    // and its images are downloaded in the next phase.
                                    if (ValidateIntegrity(serviceInfo.Service.ServiceID, dbServiceManager, dbMultimediaManager))
                                    {
                                        servicesPostCounter++;
                                        if (servicesPostCounter > 200)
                                        {
                                            PostServicesUpdated();
                                            servicesPostCounter = 0;
                                        }
                                    }
                                    #endregion
                                    Logger.InfoFormat("Получение сервиса №{0} и его комиссий с сервера завершено. Обьем трафика после завершения операции: {1}", serviceInfoHash.ServiceId, ConnectionManager.CurrentInterfaceTrafficUsage);
                                    successProcessedServices++;
                                }
                            }
                            catch (CommunicationObjectFaultedException cex)
                            {
                                serviceProcessErrors++;
                                Logger.Error("CommunicationObjectFaultedException: " + cex.Message);
                                Logger.Error(cex);
                            }
                            catch (TimeoutException tex)
                            {
                                serviceProcessErrors++;
                                Logger.Error("TimeoutException: " + tex.Message);
                                Logger.Error(tex);
                            }
                            catch (Exception ex)
                            {
                                serviceProcessErrors++;
                                Logger.Error(ex);
                            }
                        }

                        if (serviceProcessErrors <= 0)
                        {
                            break;
                        }
                    } while (serviceCommandPostTryCounter < 3);
                }
                else
                {
                    Logger.Info("На сервере не обнаружены сервисы требующие обновления");
                }
                // Reset to 200 so the first successful image download in the next phase also posts
                // a services-updated event right away.
                servicesPostCounter = 200;

                //загружаем картинки для  не валидных сервисов
                List<int> needDownloadServices = dbServiceManager.NotValidServicesList;
                if (needDownloadServices.Any())
                {
                    serviceCommandPostTryCounter = 0;

                    //подаем команду на отображения страничек с сервисами
                    TriggerServicesPage();
                    // Retries image downloads for up to three passes, re-reading the invalid list
                    // after each pass. The list shrinks only for services whose media all loaded
                    // without errors.
                    do
                    {
                        serviceImageErrors = string.Empty;
                        Logger.InfoFormat("Обнаружено {0} сервисов требующих загрузки изображения. Попытка обновления ({1})", needDownloadServices.Count, serviceCommandPostTryCounter++);
                        //Загрузка новой мультимедии из новых и измененных сервисов
                        foreach (int serviceId in needDownloadServices)
                        {
                            Logger.InfoFormat("Загрузка файлов для сервиса {0} с FTP... Обьем трафика до начала операции: {1}", serviceId, ConnectionManager.CurrentInterfaceTrafficUsage);
                            List<IMultimedia> serviceMultimedia = dbMultimediaManager.MultimediasForService(serviceId);
                            try
                            {
                                countDownloadedImages += MultimediaDownloadManager.BeginDownload(serviceMultimedia);
                                servicesPostCounter++;
                                if (servicesPostCounter > 200)
                                {
                                    PostServicesUpdated();
                                    servicesPostCounter = 0;
                                }
                            }
                            catch (CommunicationObjectFaultedException cex)
                            {
                                serviceImageErrors += (serviceImageErrors.Length > 0 ? "," : "") + serviceId.ToString();
                                Logger.InfoFormat($"Сервис {serviceId} является невалидным, integrity_data = 0");
                                Logger.Error("Не удалось загрузить файл. CommunicationObjectFaultedException: " + cex.Message);
                            }
                            catch (TimeoutException tex)
                            {
                                serviceImageErrors += (serviceImageErrors.Length > 0 ? "," : "") + serviceId.ToString();
                                Logger.InfoFormat($"Не удалось загрузить файл. Сервис {serviceId} является невалидным, integrity_data = 0");
                                Logger.Error("TimeoutException: " + tex.Message);
                            }
                            catch (Exception ex)
                            {
                                serviceImageErrors += (serviceImageErrors.Length > 0 ? "," : "") + serviceId.ToString();
                                Logger.Error(ex.Message, ex);
                                Logger.InfoFormat($"Не удалось загрузить файл. Сервис {serviceId} является невалидным, integrity_data = 0");
                                // The counter is already incremented at the start of the pass, so
                                // the value 2 means the second pass. Event 1601 is logged on that
                                // pass, not on the last one.
                                if (serviceCommandPostTryCounter == 2)
                                {
                                    if (ex is MultimediaNotFoundException)
                                    {
                                        EventManager.AddToEventLog(EventSource.BaseController, EventCode.ServiceImagesFilesNotFound, $"ServId:{serviceId};");
                                    }
                                }
                            }
                            finally
                            {
                                // Any media with a nonzero DownloadResultId counts as failed. On
                                // the second pass each failed file is written to the event log as
                                // event 1600 with its id, result code and message.
                                IEnumerable<IMultimedia> errMedia = serviceMultimedia?.Where(x => x.DownloadResultId != 0);
                                if (serviceCommandPostTryCounter == 2 && errMedia != null && errMedia.Any())
                                {
                                    foreach (IMultimedia multimedia in errMedia)
                                    {
                                        EventManager.AddToEventLog(EventSource.BaseController, EventCode.ServiceImageNotLoaded, $"ServId:{serviceId};{multimedia.MultimediaId}={multimedia.DownloadResultId};{multimedia.ErrorMessage};");
                                    }
                                }
                            }

                            // serviceMultimedia is not null-checked here, unlike in the finally
                            // block just above.
                            if (!serviceMultimedia.Any(x => x.HasError))
                            {
                                Logger.InfoFormat($"Сервис {serviceId} является валидным, integrity_data = 1");
                                dbServiceManager.UpdateServiceIntegrity(serviceId, true);
                            }
                            Logger.InfoFormat("Загрузка файлов для сервиса {0} с FTP завершена. Обьем трафика после завершения операции: {1}", serviceId, ConnectionManager.CurrentInterfaceTrafficUsage);
                        }
                        // needDownloadServices is re-read after each pass. Its final count goes
                        // into the summary and decides ExecutedSuccess.
                        needDownloadServices = dbServiceManager.NotValidServicesList;
                    } while (needDownloadServices.Any() && serviceCommandPostTryCounter < 3);
                }
                #endregion
                serviceCommandPostTryCounter = 0;
                //Загружаем изображения новых и измененных кнопок
                do
                {
                    buttonImageErrors = string.Empty;
                    Logger.InfoFormat("Обнаружено {0} кнопок требующих загрузки изображения. Попытка обновления ({1})", newAndModifiedServicesMultimedia.Count, serviceCommandPostTryCounter++);
                    foreach (KeyValuePair<int, List<IMultimedia>> kvp in newAndModifiedServicesMultimedia)
                    {
                        int id = kvp.Key;
                        Logger.InfoFormat("Загрузка файлов для кнопки {0} с FTP... Обьем трафика до начала операции: {1}", id, ConnectionManager.CurrentInterfaceTrafficUsage);
                        try
                        {
                            countDownloadedImages += MultimediaDownloadManager.BeginDownload(kvp.Value);
                            Logger.InfoFormat($"Файлы для кнопки {id} успешно загружены.");
                            servicesPostCounter++;
                            if (servicesPostCounter > 200)
                            {
                                PostServicesUpdated();
                                servicesPostCounter = 0;
                            }
                        }
                        catch (CommunicationObjectFaultedException cex)
                        {
                            buttonImageErrors += (buttonImageErrors.Length > 0 ? "," : "") + id.ToString();
                            Logger.InfoFormat($"Ошибка при загрузке файлов для кнопки {id}");
                            Logger.Error("Не удалось загрузить файл. CommunicationObjectFaultedException: " + cex.Message);
                        }
                        catch (TimeoutException tex)
                        {
                            buttonImageErrors += (buttonImageErrors.Length > 0 ? "," : "") + id.ToString();
                            Logger.InfoFormat($"Ошибка при загрузке файлов для кнопки {id}");
                            Logger.Error("TimeoutException: " + tex.Message);
                        }
                        catch (Exception ex)
                        {
                            buttonImageErrors += (buttonImageErrors.Length > 0 ? "," : "") + id.ToString();
                            Logger.Error(ex.Message, ex);
                            Logger.InfoFormat($"Ошибка при загрузке файлов для кнопки {id}");
                            if (serviceCommandPostTryCounter == 2)
                            {
                                if (ex is MultimediaNotFoundException)
                                {
                                    EventManager.AddToEventLog(EventSource.BaseController, EventCode.ServiceButtonImageFilesNotFound, $"BtnId:{id};");
                                }
                            }
                        }
                        finally
                        {
                            IEnumerable<IMultimedia> errMedia = kvp.Value?.Where(x => x.DownloadResultId != 0);
                            if (serviceCommandPostTryCounter == 2 && errMedia != null && errMedia.Any())
                            {
                                foreach (IMultimedia multimedia in errMedia)
                                {
                                    EventManager.AddToEventLog(EventSource.BaseController, EventCode.ServiceButtonImageNotLoaded, $"BtnId:{id};{multimedia.MultimediaId}={multimedia.DownloadResultId};{multimedia.ErrorMessage};");
                                }
                            }
                        }
                        Logger.InfoFormat("Загрузка файлов для кнопки {0} с FTP завершена. Обьем трафика после завершения операции: {1}", id, ConnectionManager.CurrentInterfaceTrafficUsage);
                    }
                } while (!string.IsNullOrEmpty(buttonImageErrors) && serviceCommandPostTryCounter < 3);
                //Чистка
                dbServiceManager.ClearUnusedData();
                Logger.Info($"Успешно обновленно {successProcessedServices} сервисов");
                if (command != null)
                {
                    // Success needs all four to be clean: no invalid services left, no errors on
                    // the last fetch pass, and no failed service or button image downloads in the
                    // last pass of each.
                    command.ExecutedSuccess = needDownloadServices.Count == 0 && serviceProcessErrors == 0 && string.IsNullOrEmpty(serviceImageErrors) && string.IsNullOrEmpty(buttonImageErrors);
                    command.ErrorMessage = string.Empty;
                    // The summary is built only from parts that are nonzero or not empty, so a run
                    // with nothing to do gives an empty message.
                    command.ErrorMessage += (countOfAllServices > 0 ? string.Format("Всего сервисов: {0}\r\n", countOfAllServices) : string.Empty);
                    command.ErrorMessage += (successProcessedServices > 0 ? string.Format("\t✅ Обновлено: {0}\r\n", successProcessedServices) : string.Empty);
                    command.ErrorMessage += (serviceProcessErrors > 0 ? string.Format("\t❗️ Не загружено: {0}\r\n", serviceProcessErrors) : string.Empty);
                    command.ErrorMessage += (needDownloadServices.Count > 0 ? string.Format("\t⚙️ Без изображений: {0} сервисы ({1})\r\n", needDownloadServices.Count, string.Join(", ", needDownloadServices.Select(x => x.ToString()).ToArray())) : string.Empty);
                    command.ErrorMessage += (!string.IsNullOrEmpty(serviceImageErrors) ? $"⚙️ Сервисы, по которым загрузка изображений завершилась ошибкой: {serviceImageErrors}\r\n" : string.Empty);
                    command.ErrorMessage += (!string.IsNullOrEmpty(buttonImageErrors) ? $"⚙️ Кнопки, по которым загрузка изображений завершилась ошибкой: {buttonImageErrors}\r\n" : string.Empty);
                    command.ErrorMessage += countDownloadedImages > 0 ? $"✅ Загружено изображений: {countDownloadedImages}\r\n" : string.Empty;
                }
            }
            else
            {
                Logger.Info("Параметры сервисов не получены с сервера");
            }
            
            //удаляем кнопки, которых уже нет на сервере
            foreach (int id in deletedButtonsIds)
            {
                Logger.InfoFormat("Удаление кнопки {0}", id);
                ButtonsManager.DeleteButton(id);
            }
            stopwatch.Stop();
            Logger.Info($"Час виконання команди оновлення профілю сервісів і комісій: {stopwatch.Elapsed.TotalMilliseconds:0.00} мс ({stopwatch.Elapsed.TotalMilliseconds / 1000.0:0.000} c).");
            SetCommandStatus(client);
            // The final event always asks for a full update, even after batches were posted during
            // the run.
            PostServicesUpdated(true);

        }

        private static void AddButtonImageToDownloadList(List<IMultimedia> buttonMultimedia, Multimedia m)
        {
            if (m != null)
            {
                buttonMultimedia.Add(m);
            }
        }

        private bool ValidateIntegrity(int serviceID, IDBServiceManager serviceManager, IDBMultimediaManager multimediaManager)
        {
            List<IMultimedia> serviceMedia = multimediaManager.MultimediasForService(serviceID);
            // A service with no media is never marked valid here, so it is counted as invalid and
            // goes through the download phase.
            if (serviceMedia == null || serviceMedia.Count == 0)
            {
                return false;
            }

            if (serviceMedia.Any(o => !MultimediaDownloadManager.ValidateMediaFile(o)))
            {
                Logger.InfoFormat($"Сервис {serviceID} является невалидным, integrity_data = 0");
                return false;
            }
            Logger.Info($"Сервис {serviceID} является валидным, integrity_data = 1");
            // The integrity flag is set only on success. On failure it is left as it is, not
            // cleared.
            serviceManager.UpdateServiceIntegrity(serviceID, true);
            return true;
        }

        private void PostServicesUpdated(bool needFullUpdate = false)
        {
            if (callEventsAsync)
            {
                asyncOperation.Post(servicesUpdatedCallback, needFullUpdate);
            }
            else
            {
                OnServicesUpdated(needFullUpdate);
            }
        }

        private void TriggerServicesPage()
        {
            // The services page is shown only when the server allows payments. Otherwise the
            // update runs without any UI change.
            if (serverAllowReceivePayments)
            {
                if (callEventsAsync)
                {
                    asyncOperation.Post(enableReceivePaymentsCallback, null);
                }
                else
                {
                    OnEnableReceivePayments();
                }
            }
        }
    }
}
