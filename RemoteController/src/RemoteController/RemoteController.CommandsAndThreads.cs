using log4net;
using Garvifen.BusinessObjects.Kiosk;
using Garvifen.TerminalServer.UpdatesService;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Interfaces.Network.Loader;
using Newtonsoft.Json;
using Garvifen.BusinessObjects.Ad;
using Interfaces.DB;
using Utilities;
using Utilities.ExtensionHelpers;
namespace RemoteController
{
    internal partial class RemoteController
    {

        #region MultimediaDownload
        /// <summary>
        /// Runs a server command that lists ads to fetch. Each ad is requested from the server one
        /// by one, the media whose MD5 check fails are downloaded, then the ads are written to the
        /// local DB. The command status is always sent and the cached image repository is cleared
        /// on every path, including an empty list.
        /// </summary>
        private void DownloadBanners(IUpdatesService client, KioskCommand executingCommand)
        {
            Logger.InfoFormat("Загрузка рекламы... Обьем трафика до начала операции: {0}", ConnectionManager.CurrentInterfaceTrafficUsage);
            // The arguments are a JSON array of TerminalAd, of which only AdId is used. Malformed
            // JSON throws here, before any try block, so no status is sent for that command.
            var bannersIdList = JsonConvert.DeserializeObject<List<TerminalAd>>(executingCommand.RawArgs)
                .Select(ad => ad.AdId).ToList();
            // One GetAd round trip per id, all made before anything is saved. A failure on any id
            // leaves the method without saving anything.
            var terminalAdList = bannersIdList.Select(client.GetAd).ToList();
            var dbAdManager = DependencyManager.Resolve<IDbAdManager>();
            if (terminalAdList.Any())
            {
                Logger.InfoFormat("Количество полученной рекламы для закачки: {0}", terminalAdList.Count);
                try
                {
                    // Only media with an Image whose MD5 is not valid are queued. Entries without
                    // an Image are skipped and so do not count in the download total.
                    var multimediaListNeedDownload = terminalAdList.SelectMany(x => x.Data)
                        .Where(o => o.Image != null && !o.Image.IsMd5Valid)
                        .ToArray();
                    int totalDownloaded = 0;
                    if (multimediaListNeedDownload.Length > 0)
                    {
                        totalDownloaded = MultimediaDownloadManager.BeginDownload(multimediaListNeedDownload.Select(o=>o.Image).Cast<Garvifen.BusinessObjects.Media.IMultimedia>().ToList());
                    }
                    executingCommand.ExecutedSuccess = true;
                    // The second figure subtracts a count of media items from a count of ads. For
                    // example, 3 ads holding 5 media of which 2 need download report 3 - 2 = 1.
                    executingCommand.ErrorMessage = string.Format("Успешно загружено {0} файлов, в загрузке не нуждаются {1} файлов", totalDownloaded, terminalAdList.Count - multimediaListNeedDownload.Length);
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    executingCommand.ExecutedSuccess = false;
                    executingCommand.ErrorMessage = ex.Message;
                }

                // This block runs even when the download failed, so ads are saved with their media
                // possibly missing. An error here overwrites the success and message set above.
                try
                {
                    // A single ad carrying the flag deactivates every current ad before the new
                    // list is stored.
                    if (terminalAdList.Any(ad => ad.NeedDeactivateCurrentTerminalAds))
                    {
                        Logger.Info("Необхідно деактувати поточну рекламу. Деактивація поточної реклами...");
                        dbAdManager.DeactivateAllAds();
                    }

                    Logger.Info("Сохраняем баннеры в БД");
                    dbAdManager.UpdateAds(terminalAdList);
                    Logger.Info("Баннеры успешно сохранены в БД");
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                    executingCommand.ExecutedSuccess = false;
                    executingCommand.ErrorMessage = ex.Message;
                }
            }
            else
            {
                Logger.Info("Полученный список баннеров пуст");
                // ExecutedSuccess is not set on this path, so the status sent carries whatever
                // value the command already had.
                executingCommand.ErrorMessage = "Полученный список баннеров пуст";
            }
            SetCommandStatus(client);
            DependencyManager.Resolve<Interfaces.Repository.ICachedImageRepository>().ClearCache();
        }
        #endregion

        /// <summary>
        /// Query execution is delegated to ExecuteQueryLogic with the current command. Any
        /// exception is caught and turned into a failed status that includes the machine name. The
        /// status is sent on both paths.
        /// </summary>
        private void ExecuteQuery(IUpdatesService client)
        {
            Logger.Info("Подготовка к выполнению запроса");
            try
            {

                var executeQueryLogic = new ExecuteQuery.ExecuteQueryLogic(command, client);
                executeQueryLogic.Execute();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                Logger.Error(ex.Message, ex.InnerException);

                if (command != null)
                {
                    command.ExecutedSuccess = false;
                    command.ErrorMessage = $"Имя компьтера={Environment.MachineName}; Ошибка={ex.Message};";
                }
            }
            SetCommandStatus(client);
        }


        /// <summary>
        /// Re-registers the kiosk. It builds a 2048-bit CSR for the new kiosk id, asks the server
        /// for a certificate, then imports it with the private key. Next it re-encrypts the DB with
        /// the new certificate, regenerates the payment signing keys and shuts the dispatcher down
        /// with the ReRegister reason.
        /// </summary>
        private void GenerateCertificate(IUpdatesService client, KioskCommand kioskCommand)
        {
            Logger.InfoFormat("Перерегистрация в системе... Обьем трафика до начала операции: {0}",
                ConnectionManager.CurrentInterfaceTrafficUsage);
            var eventManager = DependencyManager.Resolve<Interfaces.DB.IDBEventManager>();
            var validator = DependencyManager.Resolve<Interfaces.PaymentReceiver.IPaymentsReceiver>().Validator;
            var dbManager = DependencyManager.Resolve<IDBManager>();
            var certificateManager = DependencyManager.Resolve<Interfaces.Certificates.ICertificateManager>();
            
            try
            {
                var kioskArgs = new Garvifen.Lj.KioskArguments(kioskCommand.RawArgs);
                int userId = kioskArgs["user_id"].ToInt();
                string newKioskId = kioskArgs["kiosk_id"];
                string oldCertificateSerial =
                    Garvifen.Terminal.Modules.Certificates.Current.SerialNumber;

                string windowsSerialNumber = Win32Helper.WindowsProductKey;

                // The bill acceptor serial number is part of the registration data, so without a
                // validator the command fails straight away. Status is reported through the
                // `command` field, not the kioskCommand parameter.
                if (validator == null)
                {
                    Logger.InfoFormat("Перерегистрация невозможна. Купюрник не найден.");
                    if(command != null)
                    {
                        command.ErrorMessage = "Перерегистрация невозможна. Купюрник не найден.";
                        command.ExecutedSuccess = false;
                        SetCommandStatus(client);
                    }
                    return;
                }
                // A missing HDD or acceptor serial is sent as an empty string rather than null.
                var hddSerialNumber = (WmiQuery.GetHddSerialNumber ?? string.Empty).Trim();
                var nominalSerialNumber = (validator.SerialNumber ?? string.Empty).Trim();

                int kioskId = newKioskId.ToInt();
                var csr = Garvifen.Terminal.Modules.CertificateSigningRequest.CertificateSigningRequestHelper.GenerateCSR(kioskId, 2048);
                
                var args = new Garvifen.BusinessObjects.Certificates.CertificateGenerationArgs
                {
                    KioskID = kioskId,
                    UserID = userId,
                    CertificateSerial = oldCertificateSerial,
                    WindowsSerial = windowsSerialNumber,
                    BillAcceptorSerialNumber = nominalSerialNumber,
                    HddSerialNumber = hddSerialNumber,
                    CsrPem = csr.CsrPem
                };

                var certificate = client.GenerateCertificate(args);

                // A null certificate from the server is reported as a failure and no shutdown
                // happens.
                if (certificate != null)
                {
                    X509Certificate2 cert = Garvifen.Terminal.Modules.Certificates.ImportFromPFX(Garvifen.Terminal.Modules.CertificateSigningRequest.CertificateSigningRequestHelper.AddPrivateKeyToCertificate(certificate,
                        newKioskId, csr), newKioskId);

                    // A new service client is taken after the import, presumably so the status
                    // goes out under the new certificate; the old client is not used afterwards.
                    client = ConnectionManager.UpdatesService;
                    eventManager.AddToEventLog(Interfaces.Event.EventSource.Certificate, Interfaces.Event.EventCode.PerformKioskReRegister, string.Format("Пользователь: userId = {0}.{1}", userId, string.IsNullOrEmpty(oldCertificateSerial) ? string.Empty : " Предыдущий серийный номер сертификата: " + oldCertificateSerial));

                    try
                    {
                        dbManager.ChangePassword(cert);
                        eventManager.AddToEventLog(Interfaces.Event.EventSource.DB,
                            Interfaces.Event.EventCode.ReCryptDBSuccess);
                    }
                    catch (Interfaces.Exceptions.SqliteCryptoExeption e)
                    {
                        Logger.Error(e, e);
                        eventManager.AddToEventLog(Interfaces.Event.EventSource.DB,
                            Interfaces.Event.EventCode.ReCryptDBFailed, "БД будет пересоздана.");
                        // If the DB cannot be re-encrypted with the new certificate it is
                        // recreated, with false passed to Recreate.
                        dbManager.Recreate(false);
                    }

                    // Key generation errors are logged and reported as a failure. The
                    // dispatcher still shuts down.
                    string keyError = null;
                    try
                    {
                        //генерим новые ключи по новому сертификату
                        certificateManager.ClearSignKeys();
                        certificateManager.GenerateNewKeys(cert, true);
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("Помилка під час генерації ключів підпису платежів.\n" + ex.Message, ex);
                        keyError = ex.Message;
                    }
                    Logger.Info("Перерегистрация в системе закончена");
                    if (command != null)
                    {
                        command.ExecutedSuccess = keyError == null;
                        if (keyError != null)
                            command.ErrorMessage = keyError;
                        SetCommandStatus(client);
                    }

                    // The status is sent before this call because the shutdown ends the
                    // dispatcher.
                    DispatcherController.ShutdownDispatcher(Interfaces.ExitReason.ReRegister, true);
                }
                else if (command != null)
                {
                    command.ExecutedSuccess = false;
                    command.ErrorMessage = "Сертификат не получен от сервера.";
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

        /// <summary>
        /// Restarts the bill acceptor by closing and reopening it. If no validator is present it
        /// first tries to initialise one. The restart is refused while money is being received, so
        /// that an acceptance in progress is not cut off.
        /// </summary>
        private void ReinitializeValidator(IUpdatesService client)
        {
            try
            {
                Logger.InfoFormat("Выполнение команды реинициализации купюроприемника");
                var paymentReceiver = DependencyManager.Resolve<Interfaces.PaymentReceiver.IPaymentsReceiver>();
                var validator = paymentReceiver.Validator;
                if (validator == null)
                {
                    Logger.Warn("Не знайдно купюроприймач, спроба підключитися до купюроприймача...");
                    paymentReceiver.InitializeValidator();
                    validator = paymentReceiver.Validator;
                    if (validator == null)
                    {
                        Logger.Warn("Спроба підключення до купюроприймача не вдала.");
                        if (command != null)
                        {
                            command.ExecutedSuccess = false;
                            command.ErrorMessage = "Не знайдено купюроприймач.";
                            SetCommandStatus(client);
                        }
                        return;
                    }
                }

                if (validator.IsReceivingMoney)
                {
                    throw new InvalidOperationException("Выполнение команды невозможно, купюроприемник работает с деньгами");
                }
                validator.Close();
                // A 500 ms pause between Close and Open gives the device time to release before it
                // is reopened.
                System.Threading.Thread.Sleep(500);
                validator.Open();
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

        private Interfaces.IWorkChecker WorkChecker
        {
            get
            {
                return _workChecker ?? (_workChecker = DependencyManager.Resolve<Interfaces.IWorkChecker>());
            }
        }

        /// <summary>
        /// Background loop that runs every pingFrequency seconds until the shutdown event is
        /// signalled. While the pause event is reset the loop blocks with no timeout. The work
        /// check runs on every pass, whether or not the kiosk is connected.
        /// </summary>
        private void StatusSenderThread()
        {
            while (!_shutdownCommandExecutingEvent.WaitOne(TimeSpan.FromSeconds(pingFrequency)))
            {
                _pauseCommandExecutingEvent.WaitOne(-1);
                if (ConnectionManager.IsConnected)
                {
                    ExecuteAction(DoPlannedConnect);
                }
                else
                {
                    Logger.InfoFormat("Подключение к серверу невозможно из-за отсуствия соединения");
                }
                WorkChecker.CheckIfTerminalIsWorking();
            }
        }

        private void DoPlannedConnect()
        {
            // Both dates must have passed. After a failed connect _nextPlannedConnect is moved
            // only pingFrequency/10 seconds ahead (integer division: 10/10 = 1 s), so the retry
            // comes sooner than the normal interval.
            if (_nextConnectDate < DateTime.Now && _nextPlannedConnect < DateTime.Now)
            {
                using (var client = ConnectionManager.UpdatesService)
                {
                    Logger.InfoFormat("Плановый выход на связь... Обьем трафика до начала операции: {0}",
                        ConnectionManager.CurrentInterfaceTrafficUsage);
                    var currentIdentity = System.Security.Principal.WindowsIdentity.GetCurrent();
                    var plannedConnectArgs = new Garvifen.BusinessObjects.PlannedConnectArgs(CassetteManager.LastOpenCassetteId)
                    {
                        KioskTimeUtc = DateTime.UtcNow,
                        ComputerInfo = _computerInfo.CurrentData,
                        LastTouchDate = _touchTime,
                        MachineName = currentIdentity.Name,
                        UserId = UserSidOf(currentIdentity)
                    };
                    string balance = null, locationStr = null, phoneNumber = null;
                    var networkInterface = ConnectionManager.CurrentInterface;
                    if (networkInterface != null)
                    {
                        plannedConnectArgs.NetworkInterfaceType = (byte)networkInterface.Type;
                        plannedConnectArgs.NetworkInterfaceName = networkInterface.Name;
                        plannedConnectArgs.SignalQuality = networkInterface.SignalQuality;
                        plannedConnectArgs.ModemSignalQuality = networkInterface.SignalQuality;
                        balance = networkInterface.Balance;
                        locationStr = networkInterface.LocationData;
                        phoneNumber = networkInterface.PhoneNumber;
                    }
                    // Balance, cell data and phone number are sent only when they change, and are
                    // left unset otherwise. The phone number is also never cleared by an empty
                    // value.
                    if (_savedBalance != balance)
                    {
                        plannedConnectArgs.Balance = balance;
                        _savedBalance = balance;
                    }
                    if (_savedCellData != locationStr)
                    {
                        plannedConnectArgs.CellData = locationStr;
                        _savedCellData = locationStr;
                    }
                    if (!string.IsNullOrEmpty(phoneNumber) && _phoneNumber != phoneNumber)
                    {
                        plannedConnectArgs.PhoneNumber = phoneNumber;
                        _phoneNumber = phoneNumber;
                    }

                    if (Settings.DeviceSettings.UsePosTerminal)
                    {
                        var posManager = DependencyManager.Resolve<Interfaces.PosTerminal.IPosPaymentManager>();

                        if (string.IsNullOrEmpty(posManager.LastSerial) && !posManager.IsBusy)
                        {
                            posManager.Open();
                        }
                        var kiosk = DependencyManager.Resolve<IDBKioskDeviceManager>().GetKioskDevicesBySerial((int)Interfaces.Device.DeviceType.Pos, posManager.LastSerial);
                        // An empty POS serial field is sent only when the device is unknown, no
                        // serial is known and opening the device fails.
                        if (kiosk == null && string.IsNullOrEmpty(posManager.LastSerial) && !posManager.Open())
                        {
                            plannedConnectArgs.PosSerialNumber = string.Empty;
                        }
                        else
                        {
                            // Reopening the POS terminal depends on whether its last recorded
                            // interaction is more or less than 15 minutes old, compared in UTC.
                            if (kiosk != null && kiosk.LastInteractionTime != null && kiosk.LastInteractionTime.Value.AddMinutes(15) <= DateTime.UtcNow)
                            {
                                if (posManager.Open())
                                {
                                    posManager.Open();
                                    plannedConnectArgs.PosSerialNumber = posManager.LastSerial;
                                }
                            }
                            else
                            if (kiosk != null && kiosk.LastInteractionTime != null && kiosk.LastInteractionTime.Value.AddMinutes(15) >= DateTime.UtcNow)
                            {
                                if (posManager.Open())
                                    plannedConnectArgs.PosSerialNumber = posManager.LastSerial;
                            }
                        }
                    }


                    var plannedConnectResult = client.DoPlannedConnect(plannedConnectArgs);
                    if (plannedConnectResult == null)
                    {
                        // A missing result blocks payments and is thrown to ExecuteAction. Because
                        // of the throw, the full delay set at the end of this method is skipped and
                        // the short retry delay set here stays in place.
                        serverAllowReceivePayments = false;
                        _nextPlannedConnect = DateTime.Now.AddSeconds(pingFrequency / 10);
                        throw new Exception("Не удалось получить PlannedConectResult. Переводим терминал в нерабочее состояние.");
                    }
                    else
                    {
                        serverAllowReceivePayments = plannedConnectResult.AllowReceivePayments;
                        SetTechnicalBreaks(plannedConnectResult?.TechnicalBreaksServices);

                        Logger.InfoFormat("Плановый выход на связь успешен. Обьем трафика после завершения операции: {0}",
                            ConnectionManager.CurrentInterfaceTrafficUsage);
                    }
                }
                _nextPlannedConnect = DateTime.Now.AddSeconds(pingFrequency);
            }
        }

        /// <summary>
        /// Timer handler that syncs the time zone and then the clock, unless a shutdown with a time
        /// change is in progress. Only StatusCodeException is counted as a failed attempt. When the
        /// kiosk is offline it throws to the caller instead of returning.
        /// </summary>
        public void TimeSynchronizerThread(object sender, EventArgs eventArgs)
        {
            if (ConnectionManager.IsConnected)
            {
                var action = new System.Action(ForceSynchronizeTime);
                try
                {
                    if (!_isShutdownWithTimeChanging)
                    {
                        SyncTimeZone();
                        action();
                    }
                }
                catch (Garvifen.BusinessObjects.Exceptions.StatusCodeException ex)
                {
                    Logger.Error(ex.Message);
                    _abortiveAttemptsCount++;
                }
                catch (System.ServiceModel.CommunicationException e)
                {
                    Logger.Info("Отправка данных неуспешна, повтор через 10 секунд", e);
                }
                catch (TimeoutException)
                {
                    Logger.Info("Отправка данных неуспешна (таймаут), повтор через 30 секунд");
                }
            }
            else
            {
                throw new System.ServiceModel.CommunicationException("Сервис синхронизации недоступен");
            }
        }

        /// <summary>
        /// Copies the server's DateTime fields straight into SYSTEMTIME. SetSystemTime reads that
        /// structure as UTC, so the server value is assumed to be UTC.
        /// </summary>
        private void ForceSynchronizeTime()
        {
            Logger.InfoFormat("Синхронизация времени с сервером... Обьем трафика до начала операции: {0}",
                        ConnectionManager.CurrentInterfaceTrafficUsage);
            using (var client = ConnectionManager.UpdatesService)
            {
                var serverTime = client.SynchronizeTime();
                Logger.InfoFormat("Время на сервере: {0}", serverTime);
                var st = new Utilities.SystemTime.SYSTEMTIME
                {
                    year = System.Convert.ToInt16(serverTime.Year),
                    month = System.Convert.ToInt16(serverTime.Month),
                    day = System.Convert.ToInt16(serverTime.Day),
                    hour = System.Convert.ToInt16(serverTime.Hour),
                    minute = System.Convert.ToInt16(serverTime.Minute),
                    second = System.Convert.ToInt16(serverTime.Second),
                    milliseconds = System.Convert.ToInt16(serverTime.Millisecond)
                };
                var oldTimeUpdateDate = _timeUpdateDate;
                Utilities.SystemTime.SetSystemTime(ref st);
                // Recorded after the clock is set, so the stamp uses the new local time.
                _timeUpdateDate = DateTime.Now;
                Logger.InfoFormat("Время предыдущей синхронизации {0}. Установленное время последней синхронизации {1}", oldTimeUpdateDate, _timeUpdateDate);
                Logger.Info("Синхронизация времени с сервером успешно выполнена");
                _abortiveAttemptsCount = 0;
            }
            Logger.InfoFormat("Синхронизация времени с сервером. Обьем трафика после завершения операции: : {0}",
                        ConnectionManager.CurrentInterfaceTrafficUsage);
        }

        /// <summary>
        /// Remote cash collection. It is partial when the acceptor supports payout and the argument
        /// is missing or "1". For a full collection on a payout device, all bills are first moved
        /// to the stacker, waiting up to 6 minutes for SmartEmptied.
        /// </summary>
        private void PerformRemoteEncashment(IUpdatesService client, KioskCommand kioskCommand)
        {
            // Waits up to 5 for the default page before starting, so the collection does not run
            // during a customer session.
            Utilities.DefaultPageWaiter.Wait(timeout: 5);
            Interfaces.CashValidator.ICashValidator validator = null;
            try
            {
                validator = PaymentsReceiver?.Validator;
                var kioskArgs = new Garvifen.Lj.KioskArguments(kioskCommand.RawArgs);
                int userId = kioskArgs["user_id"].ToInt();
                string isPartialEncashment = kioskArgs["is_partial_encashment"];
                bool isPartial = validator != null && validator.IsPayout && (string.IsNullOrEmpty(isPartialEncashment) || isPartialEncashment == "1");
                Logger.InfoFormat($"Виконання віддаленої {(isPartial ? "часткової" : "повної")} інкасації, код користувача = {userId}.");
                bool interruptExec = false;
                PaymentsReceiver.UpdatePayoutAvailableBills();
                if (validator != null && validator.IsPayout && !isPartial && PaymentsReceiver.CanPayout)
                {
                    if (validator.CurrentState != Interfaces.CashValidator.Enums.ValidatorState.CassetteFull)
                    {
                        string message;
                        if (PaymentsReceiver.MoveAllBillsFromPayoutToStacker(out message))
                        {
                            // The event is reset before subscribing, so only a SmartEmptied raised
                            // after this point releases the wait.
                            ValidatorFloated.Reset();
                            validator.SmartEmptied += Validator_SmartEmptied;
                            if (!ValidatorFloated.WaitOne(TimeSpan.FromMinutes(6)))
                            {
                                kioskCommand.ErrorMessage += "Таймаут при очікуванні операції переміщення банкнот." + Environment.NewLine;
                                interruptExec = true;
                            }
                        }
                        else
                        {
                            command.ErrorMessage += message + Environment.NewLine;
                            interruptExec = true;
                        }
                    }
                    else
                    {
                        command.ErrorMessage += "Неможливо провести повну інкасацію так як касета заповнена." + Environment.NewLine;
                        interruptExec = true;
                    }
                }
                // After a failed move the status is sent here and the collection below is
                // skipped.
                if (interruptExec)
                {
                    command.ExecutedSuccess = false;
                    SetCommandStatus(client);
                    return;
                }
                if (EncashmentManager != null)
                {
                    if (EncashmentManager.PerformRemoteEncash(userId, isPartial).Result)
                    {
                        command.ExecutedSuccess = true;
                    }
                    else
                    {
                        throw new ArgumentException("Інкасація не проведена.");
                    }
                }
                else
                {
                    Logger.Warn("Не знайдено EncashmentManager.");
                    command.ErrorMessage = "Не знайдено EncashmentManager.";
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                if (command != null)
                {
                    command.ExecutedSuccess = false;
                    command.ErrorMessage += ex.Message;
                }
            }
            finally
            {
                // The handler is always unsubscribed and the event set, so a late SmartEmptied or
                // another waiter is not left hanging.
                if (validator != null)
                {
                    validator.SmartEmptied -= Validator_SmartEmptied;
                }
                ValidatorFloated.Set();
            }
            Logger.InfoFormat("Віддалена інкасація завершена");
            SetCommandStatus(client);
        }

        /// <summary>
        /// Unsubscribes itself so that it handles only one emptying, then releases the waiting
        /// thread.
        /// </summary>
        void Validator_SmartEmptied(object sender, Interfaces.CashValidator.Events.DispensingBillEventArgs e)
        {
            Logger.Info("Проведення інкасації...");
            var validator = PaymentsReceiver?.Validator;
            if (validator != null)
            {
                validator.SmartEmptied -= Validator_SmartEmptied;
            }
            ValidatorFloated.Set();
        }

        /// <summary>
        /// Sends the command status with up to 4 attempts in total, 5 s apart. After the fourth
        /// failure the exception is rethrown. ExecutedTime is refreshed on each attempt.
        /// </summary>
        private void SetCommandStatus(IUpdatesService client)
        {
            if (command == null)
            {
                return;
            }

            int attempt = 0;
            while (true)
            {
                try
                {
                    command.ExecutedTime = DateTime.UtcNow;
                    Logger.InfoFormat(
                        "Попытка #{2} отсылки статуса команды ({1}) на сервер... Обьем трафика до начала операции: {0}",
                             ConnectionManager.CurrentInterfaceTrafficUsage, command.KioskCommandID, attempt + 1);
                    client.SetCommandStatus(command);
                    Logger.InfoFormat(
                        "Попытка #{2} отсылки статуса ({1}) команды на сервер успешна. Обьем трафика после завершения операции: {0}",
                             ConnectionManager.CurrentInterfaceTrafficUsage, command.KioskCommandID, attempt + 1);
                    break;
                }
                catch (Exception ex)
                {
                    Logger.Error(ex.Message, ex);
                    attempt++;
                    if (attempt <= 3)
                    {
                        System.Threading.Thread.Sleep(5000);
                    }
                    else { throw; }
                }
            }
        }

        /// <summary>
        /// Marks the command as successful before running so that the film logic can overwrite the
        /// status. The status is sent once, without the retry used by SetCommandStatus.
        /// </summary>
        private void DownloadFilm(IUpdatesService client)
        {
            Logger.InfoFormat("Загрузка видео-ролика с сервера...  Обьем трафика до начала операции: {0}",
                ConnectionManager.CurrentInterfaceTrafficUsage);
            if (command != null)
            {
                command.ExecutedTime = DateTime.UtcNow;
                command.ExecutedSuccess = true;
                command.ErrorMessage = null;
            }
            try
            {
                var downloadLogicFilm = new Garvifen.Lj.DownloadFilmLogic(command, client);
                downloadLogicFilm.Execute();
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
            Logger.InfoFormat("Загрузка видео-ролика с сервера завершена.  Обьем трафика после завершения операции: {0}",
                ConnectionManager.CurrentInterfaceTrafficUsage);
            if (command != null)
            {
                command.ExecutedTime = DateTime.UtcNow;
                Logger.InfoFormat(
                    "Отсылка статуса команды на сервер... Обьем трафика до начала операции: {0}",
                    ConnectionManager.CurrentInterfaceTrafficUsage);
                client.SetCommandStatus(command);
                Logger.InfoFormat(
                    "Отсылка статуса команды на сервер успешна. Обьем трафика после завершения операции: {0}",
                    ConnectionManager.CurrentInterfaceTrafficUsage);
            }
        }
    }
}
