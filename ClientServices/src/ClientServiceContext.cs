using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using ClientServices.Payments;
using Interfaces;
using Interfaces.Analytics;
using Interfaces.CashValidator.Enums;
using Interfaces.ClientService;
using Interfaces.ClientService.Data;
using Interfaces.DataStructures;
using Interfaces.DB;
using Interfaces.DB.Enums;
using Interfaces.Hardware.Dispenser;
using Interfaces.RequisitesValidation;
using Interfaces.StarScriptsMachine;
using Interfaces.Statistic;
using Interfaces.UI;
using log4net;
using Newtonsoft.Json;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.Client;
using Garvifen.BusinessObjects.CommunalProperties;
using Garvifen.BusinessObjects.DataKeys;
using Garvifen.BusinessObjects.Database;
using Garvifen.BusinessObjects.Hardware.Enums.Dispenser;
using Garvifen.BusinessObjects.NonCashPayments;
using Garvifen.BusinessObjects.Payments;
using Garvifen.BusinessObjects.PaymentTemplate;
using Garvifen.BusinessObjects.Service;
using Garvifen.BusinessObjects.Statistic;
using Garvifen.BusinessObjects.StaticTranslationTokens;
using Garvifen.BusinessObjects.Translation;
using Garvifen.BusinessObjects.Verification;
using Utilities;
using Utilities.DataStructures;
using Utilities.ExtensionHelpers;
using Utilities.NetComponents.RequestHandling;
using Utilities.Visual;

namespace ClientServices
{
    internal class ClientServiceContext : IClientServiceContext, IReseolveAfterInstall
    {
        private static readonly ILog Logger = LogManager.GetLogger("ClientServiceContext");

        public IServiceVariableProxy this[IClientService clientService]
        {
            get { return new ServiceVariableProxy(clientService); }
        }

        private readonly NCPContext _ncpContext = new NCPContext();

        public IServiceVariableProxy AllVariables { get; } = new ServiceVariableProxy();
        public IServiceVariableProxy UserVariables { get; } = new ServiceVariableProxy(VariableType.OldVar);

        public IBindableStorage OverrideUids { get; } = new BindableStorage();
        public IBindableStorage OverrideUiText { get; } = new BindableStorage();


        private readonly List<string> _pagesWithoutPaymentMethod = new List<string>
        {
            "WebWindow/WebStart",
            "MoneyTransfers/CardRegistration",
            "MoneyTransfers/ReceiveTransfer",
            "CityID/CityIdQrToSite"
        };
        private const Int32 BankGroupId = 9;

        private IClientServiceManager _clientServiceManager;
        /// <summary>
        /// Менеджер списка обрабатываемых сервисов
        /// </summary>
        public IClientServiceManager ClientServiceManager
        {
            get { return _clientServiceManager ?? (_clientServiceManager = DependencyManager.Resolve<IClientServiceManager>()); }
        }

        private Interfaces.PaymentReceiver.IPaymentsReceiver _paymentsReceiver;

        /// <summary>
        /// Модуль который принимает оплату и выдаёт сдачу
        /// </summary>
        protected Interfaces.PaymentReceiver.IPaymentsReceiver PaymentsReceiver
        {
            get { return _paymentsReceiver ?? (_paymentsReceiver = DependencyManager.Resolve<Interfaces.PaymentReceiver.IPaymentsReceiver>()); }
        }
        private IUIManager _uiManager;

        protected IUIManager UIManager
        {
            get { return _uiManager ?? (_uiManager = DependencyManager.Resolve<IUIManager>()); }
        }

        private IServiceParametersProvider _serviceParametersProvider;
        public IServiceParametersProvider ServiceParametersProvider
        {
            get { return _serviceParametersProvider ?? (_serviceParametersProvider = DependencyManager.Resolve<IServiceParametersProvider>()); }
        }

        private IDBServiceManager _dbServiceManager;
        protected IDBServiceManager ServiceInfoProvider
        {
            get { return _dbServiceManager ?? (_dbServiceManager = DependencyManager.Resolve<IDBServiceManager>()); }
        }

        private IDBKioskLockManager _kioskLockManager;
        protected IDBKioskLockManager KioskLockManager
        {
            get { return _kioskLockManager ?? (_kioskLockManager = DependencyManager.Resolve<IDBKioskLockManager>()); }
        }

        /// <summary>
        /// Купюроприёмник по умолчанию.
        /// </summary>
        private Interfaces.CashValidator.ICashValidator CashValidator
        {
            // This is resolved on each access and is not cached, unlike the other dependencies.
            get { return DependencyManager.Resolve<Interfaces.PaymentReceiver.IPaymentsReceiver>().Validator; }
        }

        private readonly ValidatorState[] _notAllowStackBillSates =
        {
            ValidatorState.Ready,
            ValidatorState.BillStacked,
            ValidatorState.BillStacking,
            ValidatorState.HoldingBill,
            ValidatorState.Rejecting
        };


        private IDBDispenserManager _dispenserManager;
        private IDBDispenserManager DispenserManager
        {
            get { return _dispenserManager ?? (_dispenserManager = DependencyManager.Resolve<IDBDispenserManager>()); }
        }

        private IStatisticAccounter _statisticAccounter;
        protected IStatisticAccounter StatisticAccounter
        {
            get { return _statisticAccounter ?? (_statisticAccounter = DependencyManager.Resolve<IStatisticAccounter>()); }
        }

        private IRequisitesValidator _requisitesValidator;
        private IRequisitesValidator RequisitesValidator
        {
            get { return _requisitesValidator ?? (_requisitesValidator = DependencyManager.Resolve<IRequisitesValidator>()); }
        }

        private bool? _onlyOneBillForChange;
        private bool OnlyOneBillForChange
        {
            // The property is read once and then cached for the life of the context; only the
            // value "1" enables it.
            get { return _onlyOneBillForChange ?? (_onlyOneBillForChange = _kioskData.GetKioskProperty(KioskPropertyKeys.OnlyOneBillForChange) == "1").Value; }
        }

        private static IServiceDictionary _serviceDictionary;
        public static IServiceDictionary ServiceDictionary
        {
            get { return _serviceDictionary ?? (_serviceDictionary = DependencyManager.Resolve<IServiceDictionary>()); }
        }

        private IRefundContext _refundContext;

        public IRefundContext RefundContext
        {
            get
            {
                return _refundContext ?? (_refundContext = DependencyManager.Resolve<IRefundContext>());
            }
        }

        private IDBKioskData _kioskData = DependencyManager.Resolve<IDBKioskData>();

        private Int32 _lastServiceId;

        /// <summary>
        /// Возвращает ID сервиса, который был текущим на момент последней очистки контекста.
        /// </summary>
        public Int32 LatestServiceID
        {
            get { return _lastServiceId; }
        }

        private int _payMethodId = PaymentMethod.Cash.GetId();

        /// <summary>
        /// Возвращает ID текущего сервиса
        /// </summary>
        public Int32 CurrentServiceID
        {
            get
            {
                var currentItem = this.ClientServiceManager.CurrentItem;
                return currentItem != null ? currentItem.ServiceId : 0;
            }
        }

        /// <summary>
        /// Возвращает 1 если сервис предусматривает отсутствие варианта принятия средств валидатором
        /// </summary>
        public Int32 WithoutPayMethod
        {
            get
            {
                // Without a validator, the kiosk is reported as having no way to take cash.
                if (CashValidator == null)
                    return 1;

                switch (CashValidator.CurrentState)
                {
                    case ValidatorState.Ready:
                    case ValidatorState.Rejecting:
                    case ValidatorState.Unitialized:
                        return 0;
                    default:
                        return 1;
                }
            }
        }

        public ServiceStatus CurrentServiceStatus
        {
            // This throws when there is no current item.
            get { return GetServiceStatus(ClientServiceManager.CurrentItem.Service); }
        }

        public void ChangeUpService(Int32 serviceID)
        {
            ServiceInfo info = ServiceInfoProvider.GetServiceInfo(serviceID);
            if (info == null)
            {
                Logger.DebugFormat("Сервис {0} не найден", serviceID);
                return;
            }

            SetCurrentService(info);
        }

        private void SetCurrentService(ServiceInfo info)
        {
            ClientServiceManager.CurrentItem.Service = info;

            Int32 serviceId = info.Service.ServiceID;

            string entryPage = ServiceParametersProvider.GetValue<string>(serviceId, "EntryPage");
            if (entryPage != null)
            {
                ClientServiceManager.CurrentItem.EntryPage = entryPage;
            }
            ClientServiceManager.NotifyCurrentServiceChanged();
        }

        public void LoadServiceOnly(ServiceInfo info)
        {
            ClientServiceManager.CurrentItem.Service = info;
            ClientServiceManager.NotifyCurrentServiceChanged();
        }

        public bool LoadService(ServiceInfo info, bool showTimer = true, Boolean isBackProcess = false, bool reloadPage = false)
        {
            Logger.DebugFormat("Загрузка сервиса {0}", info);

            // SetCurrentService only copies EntryPage when the parameter exists, so EntryPage can
            // still be null here. Such a service is not loaded.
            SetCurrentService(info);

            string entryPage = this.ClientServiceManager.CurrentItem.EntryPage;
            if (entryPage == null)
                return false;

            ServiceStatus status = GetServiceStatus(info);
            if (status == ServiceStatus.Available)
            {
                StatisticAccounter.Add(StatisticTypes.ServiceOpenned, info.Service.ServiceID, 0);


                var availablePaymentMethods = AvailablePaymentMethods;
                // An empty method intersection means the selected services share no payment
                // method. Invalid services are removed, which may also send the kiosk back to the
                // start page.
                if (availablePaymentMethods.Length == 0)
                { 
                    string message = "Критическая ошибка логики. AvailablePaymentMethods.Length == 0, " + string.Format("Service.Id = {0}. {1}", info.Service?.ServiceID, info.Name);

                    Logger.Error(message);

                    RemoveInvalidServices();
                    return false;
                }
                    
                // When a card reader value is present, the entry page opens directly and the
                // payment-method step is skipped.
                if (!string.IsNullOrEmpty(UserVariables["card_reader_value"] as string))
                {
                    UIManager.LoadPage(entryPage, showTimer, isBackProcess, reloadPage, true);
                    return true;
                }
                else
                {
                    // Для сервисов, которые могут выдавать сдачу, способ оплаты наличными не предусмотрен. Поэтому берём способ оплаты из первой комиссии.
                    if (this.ClientServiceManager.CurrentItem.IsPayoutService && PayMethod == PaymentMethod.Cash.GetId())
                    {
                        int? paymentMethod = info.PayCommissions?.FirstOrDefault()?.PaymentMethod;
                        if (paymentMethod == null)
                            return false;

                        PayMethod = paymentMethod.Value;
                    }

                    // While cash is still the selected method, the payment-method choice page is
                    // shown first, unless the entry page is one of the pages that are opened
                    // without a payment method.
                    UIManager.LoadPage((((PayMethod == PaymentMethod.Cash.GetId()) && (!_pagesWithoutPaymentMethod.Contains(entryPage))) ? "MultiplyServices/ChoosePaymentMethod" : entryPage), showTimer, isBackProcess, reloadPage, true);
                    return true;
                }
            }

            UIManager.LoadServiceDisabledPage();
            return false;
        }

        public void LoadService(Int32 serviceID, bool clearServiceContext = true, Boolean showTimer = true, Boolean isBackProcess = false)
        {
            if (clearServiceContext)
                ClearContext();

            ServiceInfo info = ServiceInfoProvider.GetServiceInfo(serviceID);
            if (info != null)
            {
                LoadService(info, showTimer, isBackProcess);
            }
            else
            {
                Logger.InfoFormat("Сервис (serviceID = '{0}') не найден.", serviceID);
            }
        }

        public void LoadChoosePaymentMethodPage(bool showTimer = true, Boolean isBackProcess = false)
        {
            UIManager.LoadPage("MultiplyServices/ChoosePaymentMethod", showTimer, false, false, true);
        }

        public ServiceStatus GetServiceStatus(ServiceInfo serviceInfo)
        {
            // A null info falls back to service id 0, and the parameters are then read for that
            // id.
            Int32 serviceId = 0;
            if (serviceInfo != null)
                serviceId = serviceInfo.Service.ServiceID;

            string expDate = ServiceParametersProvider.GetValue<string>(serviceId, "ExpirationDate");
            if (!string.IsNullOrEmpty(expDate))
            {
                DateTime expDt;
                // A date that fails to parse is ignored and does not make the service unavailable.
                if (DateTime.TryParse(expDate, out expDt) && expDt < DateTime.Now)
                    return ServiceStatus.ExpirationDatePassed;
            }

            Int32? cellId = ServiceParametersProvider.GetValue<Int32?>(serviceId, "DispenserOpeningCell");
            if (cellId != null)
            {
                // A missing cell product counts as 0, so the service is reported as sold out.
                int cellValue = DispenserManager.GetCellProduct(cellId.Value)?.Value ?? default(int);
                if (cellValue <= 0)
                    return ServiceStatus.SoldOut;
            }

            return ServiceStatus.Available;
        }

        private bool CheckServiceWithFollowingDetails(IClientService service)
        {
            if (service == null)
                return false;

            // The check runs only when the service explicitly sets AllowDuplicatesPayments to
            // false; a missing service or a missing flag counts as true, so no duplicate check is
            // made.
            if (!(service?.Service?.Service?.AllowDuplicatesPayments ?? true))//пометка в сервисе что нельзя сдавать несколько платежей в одном направлении - кошелек биткоин
            {
                var servGroup = service.ServiceGroupId;
                var extendCheck = servGroup == BankGroupId;
                var detailsForCheck = extendCheck ? service.DetailsForCheckingDuplicates.GetExtendedDetailsForCheckingDuplicatesList() : service.DetailsForCheckingDuplicates;
                var sevUserVars = service.Variables.Where(x => detailsForCheck.Contains(x.Name));
                // With no variables that match the details list, the service cannot be compared
                // with the others and is not treated as a duplicate.
                if (sevUserVars == null || !sevUserVars.Any())
                    return false;

                // Another service in the same group counts as a duplicate when it shares at least
                // one checked variable with an equal value; the service being checked is excluded
                // from the comparison. In the bank group (BankGroupId = 9) names are matched
                // through the extended name comparison, so related variants of a detail name count
                // as the same field.
                if (ClientServiceManager.ClientServices.Where(x => x.ServiceGroupId == servGroup && x != service).Any(s => s.Variables.Where(x => extendCheck ? sevUserVars.HasVariableName(x.Name) : sevUserVars.HasVariable(x.Name)).Any(p => sevUserVars.Any(v => (extendCheck ? v.Name.CompareVariableName(p.Name) : v.Name == p.Name) && v.Value.ToString() == p.Value.ToString()))))
                {
                    Logger.Debug("Сервіс із введеними реквізитами наявний у списку платежів.");
                    UIManager.ShowInfoMessageBox(Uids.ServiceWithTheEnteredDetailsIsAvailable, 10, true, null, null);
                    return true;
                }
            }
            return false;
        }

        public void AddChangeService(IClientService variable, Boolean needOnlineValidation = true)
        {
            ClientServiceManager.FillClientConfirmation(variable);
            // A duplicate change service is rejected before any validation is done, and the bill
            // in escrow is handed back.
            if (CheckServiceWithFollowingDetails(variable))
            {
                CashValidator.ReturnBill();
                return;
            }

            UIManager.ShowValidationWindow();

            // Online validation and the later steps run on a background thread, while the
            // validation window is already shown on the UI side.
            Utilities.Run.OnBackgroundThread(() =>
            {
                // This is captured before the validation below can set the IsMultiService flag.
                // The receive page is opened only when the context was not multi-service on entry.
                bool loadMultiplyServicesPage = !IsMultiService;
                if (needOnlineValidation)
                {
                    if (IsMultiService)
                    {
                        AllVariables["IsMultiService"] = true;
                    }
                    // This flag is raised only around ValidateAndSetOverrideParams, so the
                    // validator can tell that a change-service check is running. It is reset on
                    // every path that returns normally.
                    IsValidationForChangeService = true;
                    //второй раз  внутри этого же метода будет валидация, но так проще, что что если валидация не пройдет то сервис отменится
                    var validationOut = RequisitesValidator.ValidateAndSetOverrideParams(variable);
                    IsValidationForChangeService = false;
                    if (validationOut == null || !validationOut.ValidateResult)
                    {
                        UIManager.ShowInfoMessageBox(2508, 10, false, null, null);
                        CashValidator.ReturnBill();
                        return;
                    }
                    //проврка, что введена сумма которую можно сдавать
                    var moneySum = PaymentsReceiver.CurrentDenomination.GetValueOrDefault() - ClientServiceManager.MaxPossibleCash;
                    if (moneySum > variable.RealPayMax || moneySum < variable.PayMin)
                    {
                        UIManager.ShowInfoMessageBox(2625, 10, false, null, null);
                        CashValidator.ReturnBill();
                        return;
                    }

                    //указывает на то что в одном пак доке можно проводить только 1 оплату
                    if (OnlyOneBillForChange)
                    {
                        variable["OnlyOneBillForChange"] = "1";
                    }

                    bool confirmClientRequired = UIManager.CheckIfYouNeedToVerifyClientForChangeService(variable, () =>
                        {
                            //после подтверждения, ставим режим подтверждения клиента по макс пополнению на false, что бы не затирать внесенные клиентом данные
                            variable.Service.Service.UseMaxNonIdentifiedSum = false;
                            AddChangeServiceInternal(variable, loadMultiplyServicesPage,true);
                        });

                    // When confirmation is required, adding the service is left to the callback
                    // passed above. Returning here keeps the service from being added before the
                    // client is confirmed.
                    if (confirmClientRequired)
                        return;
                }
                AddChangeServiceInternal(variable, loadMultiplyServicesPage);
            });
        }

        private void AddChangeServiceInternal(IClientService variable, Boolean loadMultiplyServicesPage, Boolean needConfirmClient = false)
        {
            // A change service always makes the context multi-service, so the pages that follow
            // load in multi-service mode.
            IsMultiService = true;//в любом случае, когда происхоит сдача через анонимный сервис - этот сервис должен быть мультисервис и страницы загружаться правильно
            if (variable != null)
            {
                Logger.InfoFormat("Добавлен сервис для сдачи {0}", variable);
                variable.PaymentSource = Garvifen.BusinessObjects.Payments.PaymentSource.ServiceCanPayout;

                if (ClientServiceManager.ClientServices.Any(cs => cs.IsVerified) && VerificationInfo != null)
                {
                    //если только что установленный сервис это сдача, и в под id уже проверенный сервис, то макс сдача может быть меньше чем макс платеж на бумажке или после верификации
                    var maxPayment = Math.Max(VerificationInfo.TotalPayMax - ClientServiceManager.ClientServices.Sum(x => x.TotalPaySum), 0m);
                    if (variable.Service.Service.PayMax != null)
                    {
                        variable.Service.Service.PayMax = Math.Min(maxPayment, variable.Service.Service.PayMax.Value);

                        Logger.InfoFormat("Встановлюємо PayMax = {0:N2} (на основі Verification.TotalPayMax) для сервісу решти {1}.", variable.Service.Service.PayMax, variable);
                    }
                }

                decimal? vPayMax = ClientServiceManager.CurrentItem.Variables.FirstOrDefault(x => x.Name == "PayMax" && x.HasValue)?.Value as decimal?;
                if (ClientServiceManager.CurrentItem.UserMoneyCash == null && loadMultiplyServicesPage && vPayMax != null)
                {
                    //есть при валидации прошел в OverridedPayMin максимальный пополнение по валидации, то нужно что бы валидация клиента была сообразно этой сумме
                    vPayMax = Math.Max(vPayMax.Value, ClientServiceManager.CurrentItem.VerificationMaxPossibleCashWithoutComission);
                    ClientServiceManager.CurrentItem.UserMoneyInput = vPayMax.Value;
                    ClientServiceManager.CurrentItem.UserMoneyCash = ClientServiceManager.CurrentItem.GetCommissionByPaySum(vPayMax.Value) + vPayMax.Value;
                    //тут 2 строки что бы не терялось вычисленое пополнение, если клиент верифицирован после этого, и если пополнения стоит изначально, то текущие состояния флагов будут перетерты при сохранениии
                    if (ClientServiceManager.CurrentItem.TotalCashSum < ClientServiceManager.CurrentItem.UserMoneyCash && ClientServiceManager.CurrentItem.IsPaid)
                    {
                        ClientServiceManager.CurrentItem.IsPaid = false;
                    }
                }

                ClientServiceManager.AddVariable(variable);

                // StackBill is called only when the validator is in none of these states. In these
                // states a stack is either already under way, already done, or the bill cannot be
                // taken.
                if (!_notAllowStackBillSates.Contains(CashValidator.CurrentState))
                {
                    Logger.InfoFormat("Вкладаємо банкноту. CashValidator.CurrentState = {0}.", CashValidator.CurrentState);
                    // Начинаем принимать наличность.
                    CashValidator.StackBill();
                }
                else
                {
                    Logger.InfoFormat("Не вдалося вкласти банкноту через те, що купюро приймач в статусі: {0}.", CashValidator.CurrentState);
                }

                if (UIManager.ScreenPageName == "MultiplyServices/MultiplyServicesReceive")
                {
                    UIManager.CloseDialog();
                }

                // When client confirmation is needed, the confirmation callback calls this method
                // again with needConfirmClient true, so the receive page is not loaded twice.
                if (!needConfirmClient && loadMultiplyServicesPage)//если нужно подтверждать клиента, значит страница подтверждения будет показывана по другому механизму
                {
                    IsPaymentPaused = true;
                    // Загружаем страницу с сервисами на оплату, тем самым начинаем процесс принятия наличности.
                    UIManager.LoadPage("MultiplyServices/MultiplyServicesReceive", true, false, false, false);
                }
            }
            else
            {
                // A null change service resets the multi-service flag and returns the bill in
                // escrow.
                IsMultiService = false;//если не прошел какие-то из условий проверок и должны были получить сдачу, то это уже и не мультисервис по сути, что бы все корректно загружалось и оффнак не отдавался
                Logger.InfoFormat("Сервис для сдачи пустой");
                CashValidator.ReturnBill();
            }
        }

        public void PausePayment()
        {
            IsPaymentPaused = true;
        }

        public void ContinuePayment()
        {
            IsPaymentPaused = false;
        }

        public Boolean IsPaymentPaused { get; private set; }
        public bool IsValidationForChangeService { get; private set; }

        public bool ContainsChangeService
        {
            get { return ClientServiceManager.ClientServices.Any(x => x.PaymentSource == Garvifen.BusinessObjects.Payments.PaymentSource.ServiceCanPayout); }
        }

        public Boolean IsClientConfirmed
        {
            get { return _isClientConfirmed; }
            set
            {
                if (_isClientConfirmed == value)
                    return;
                _isClientConfirmed = value;

                // The value is copied into every selected service when it changes. Services added
                // later do not receive it from here.
                ClientServiceManager.ClientServices.Foreach(x => x.IsClientConfirmed = value);
            }
        }

        /// <summary>
        /// Invalidates last service in collection
        /// </summary>
        public void InvalidateLastService()
        {
            Logger.InfoFormat("Установка состояния последнего сервиса в 'не валиден'");
            IClientService lastClientService = ClientServiceManager.LastItem;
            if (lastClientService == null)
            {
                Logger.Warn("Список сервисов пуст !");
                return;
            }
            lastClientService.IsValid = false;
        }

        public string GetValidationPage()
        {
            bool? _;
            return GetValidationPage(ClientServiceManager.CurrentItem, out _);
        }

        public string GetValidationPage(IClientService variable, out Boolean? isBackProcess)
        {
            string validationPageName = string.Empty;
            isBackProcess = null;

            switch (variable.EntryPage)
            {
                case "Skarb/CredentialsEnter":
                    validationPageName = "Skarb/SkarbResult";
                    break;
                case "Etravels/EtravelsEnter":
                    validationPageName = "Etravels/EtravelsValidationInfo";
                    break;
                case "EtravelsInternational/EtravelsEnter":
                    validationPageName = "Etravels/EtravelsValidationInfo";
                    break;
                case "EtravelsBlock/EtravelsBlockEnter":
                    validationPageName = "EtravelsBlock/EtravelsBlockValidationInfo";
                    break;
                case "KievEnergo/KievEnergoEnter":
                    validationPageName = "KievEnergo/CountersEnter";
                    break;
                case "HubexTickets/Enter":
                case "HubexUni/Enter":
                    validationPageName = "HubexTickets/Summary";
                    break;
                case "HubexPlaceTickets/Enter":
                    validationPageName = "HubexPlaceTickets/Summary";
                    break;
                case "BNK/UserEnter":
                    // For this entry page the amount page is returned only from the IBAN screen;
                    // otherwise the result is an empty string.
                    if (UIManager.ScreenPage.GetType().Name == "IbanEnterPage")
                        validationPageName = "MultiplyServices/ServiceAmountEnter";
                    break;
                case "ProductOrder/ProductInfo":
                    validationPageName = "MultiplyServices/ServiceFinally";
                    break;
                case "MoneyTransfers/CardRegistration":
                    if(UIManager.ScreenPage.GetType().Name == "EnterCardholderName")
                    {
                        validationPageName = "MoneyTransfers/SmsConfirm";
                        variable["NeedShowDetailsOnSmsPage"] = true.ToString();
                        variable["NeedSetLastCommandsOnPreviousPage"] = true.ToString();
                    }
                    else if (UIManager.ScreenPage.GetType().Name == "SmsConfirm")
                    {
                        validationPageName = "MoneyTransfers/CardLinkedSuccessfully";
                    }
                    break;
                case "MoneyTransfers/ReceiveTransfer":
                    // An SMS confirmation leads to card registration and asks for online
                    // validation again. The decision uses either the current screen type or the
                    // Verification.InitialPage variable.
                    if (UIManager.ScreenPage.GetType().Name == "SmsConfirm" || variable.HasVariable("Verification.InitialPage", "MoneyTransfers/SmsConfirm"))
                    {
                        variable["ClientService.RequireOnlineValidation"] = true.ToString();
                        UpdateOverrideUids(new Dictionary<string, string>
                        {
                            { "sub_header", Uids.MoneyComTransfers.ToString() }
                        });

                        validationPageName = "MoneyTransfers/CardRegistration";
                    }
                    else if (UIManager.ScreenPage.GetType().Name == "CardRegistration" || variable.HasVariable("Verification.InitialPage", "MoneyTransfers/CardRegistration"))
                    {
                        validationPageName = "MoneyTransfers/TransferAmount";
                    }
                    else if (UIManager.ScreenPage.GetType().Name == "TransferAmount")
                    {
                        validationPageName = "MoneyTransfers/TransferSentSuccessfully";
                    }
                    break;
                case "MoneyTransfers/SendTransfer":
                    if (variable.HasVariable("NeedEnterPhoneNumber", true.ToString()))
                    {
                        validationPageName = "Generic/PhoneEnter";
                        variable["RequireProcessingAgreement"] = true;
                        variable["phone_property_override"] = "payer_phone_number";
                        // The flag is removed after use so the phone page is not chosen again on
                        // the next validation. Single throws if the name is not there exactly
                        // once.
                        variable.Variables.Remove(variable.Variables.Single(x => string.Equals(x.Name, "NeedEnterPhoneNumber", StringComparison.InvariantCultureIgnoreCase)));
                    }
                    break;
                case "Communal/CommunalTextAccountEnter":
                case "Communal/CommunalAccountEnter":
                    if (variable.HasVariable("communal_select_value_page_template"))
                    {
                        validationPageName = "Communal/SelectValuePage"; break;
                    }
                    else if (variable.HasVariable("ValidationForCommunalChangeService"))
                    {
                        validationPageName = "Communal/CommunalItemsList"; break;
                    }
                    else if (variable.HasVariable("communal_template"))
                    {
                        validationPageName = "Communal/CommunalItemsList"; break;
                    }
                    break;
                default:
                    // Если есть переменная "counters_input_xml" то загружаем страницу ввода.
                    if (variable.HasVariable("counters_input_xml"))
                        validationPageName = "Gioc/DataEnter";
                    else if (variable.HasNotNullVariable("utilities_input_xml") && !string.IsNullOrEmpty(variable["utilities_input_xml"].ToString()))
                        validationPageName = "Utilities/CounterList";
                    else if (variable.HasNotNullVariable("orders"))
                        validationPageName = "MiddlewarePages/OrdersList";
                    else if (variable.HasNotNullVariable("orders_products"))
                        validationPageName = "MiddlewarePages/OrdersProductsList";
                    else if (variable.HasNotNullVariable("amountenter"))
                    {
                        Boolean res;
                        if (Boolean.TryParse(variable["amountenter"].ToString(), out res))
                        {
                            if (res)
                                validationPageName = "MiddlewarePages/ServiceMoneyAmountEnter";
                        }
                    }
                    else if (variable.HasVariable("sms_data"))
                        validationPageName = "SmsConfirmPage/SmsConfirmPage";
                    else if (variable.HasVariable("need_confirm_phone"))
                        validationPageName = "PhoneConfirmPage/PhoneConfirmPage";
                    else if (variable.HasVariable("counters_list"))
                        validationPageName = "MultiplyServices/CountersValidationInfo";
                    else if (variable.HasVariable("familnyj_payment_amount"))
                        validationPageName = "MultiplyServices/FamilnyjBalanceValidationInfo";
                    else if (variable.HasVariable("familnyj_message"))
                        validationPageName = "MultiplyServices/FamilnyjValidationInfo";
                    else
                    {
                        if (variable.HasVariable("need_to_open_payment_template_page"))
                        {
                            if (!string.IsNullOrEmpty(ServiceDictionary.GetValue<string>("Template"))
                                || variable.Variables.HasVariable("payment_template")
                                || variable.Variables.HasReservVariable("payment_template"))
                            {
                                validationPageName = "PaymentTemplate/UserEnter";
                                // The flag is moved to reserve so the template page opens only
                                // once; break leaves the switch early.
                                variable.Variables.MoveToReserv("need_to_open_payment_template_page");
                                break;
                            }
                        }

                        if (variable.HasVariable("communal_select_value_page_template"))
                        {
                            validationPageName = "Communal/SelectValuePage";
                        }
                        else if (variable.HasVariable("communal_template"))
                        {
                            //на всякий случай сбрасывем текущие выбранные сервиы коммунальных, для этого сервиса что в переменных других сервисов такого не было
                            ClientServiceManager.CurrentItem.CommunalInfoContext = null;
                            validationPageName = "Communal/CommunalItemsList";
                        }
                    }
                    break;
            }

            return validationPageName;
        }

        public string GetPreviousPage(IClientService variable)
        {
            if(ClientServiceManager.CurrentItem.EntryPage == "BNK/UserEnter")
            {
                // A null iban or dest_okpo variable counts as empty.
                if(!string.IsNullOrEmpty(ClientServiceManager.CurrentItem["iban"]?.ToString()) ||
                    !string.IsNullOrEmpty(ClientServiceManager.CurrentItem["dest_okpo"]?.ToString()))
                    return "BNK/IbanEnterPage";
            }
            return string.Empty;
        }

        /// <summary>
        /// Возвращает или задает, является ли набор услуг для подачи мультисервисным.
        /// </summary>
        public bool IsMultiService { get; set; }
        public bool IsBatchContext { get; set; }
        /// <summary>
        /// Возвращает или задает, является ли набор услуг для подачи шаблонным.
        /// </summary>
        public bool IsAddTemplate { get; set; }

        public VerificationInfo VerificationInfo { get; private set; }

        public void SaveVerification(long verificationId, ICollection<VerificationMethod> verificationMethods)
        {
            AllVariables["verification_id", VariableType.Int] = verificationId;

            VerificationInfo = new VerificationInfo { VerificationMethods = verificationMethods, VerificationId = verificationId };
        }

        public Boolean LoadServiceByCardBIN(string bin, Boolean showTimer = true)
        {
            Logger.InfoFormat("Загружаем сервис с CardBIN = {0}", bin);
            ServiceInfo srvInfo = ServiceInfoProvider.ServiceByCardBIN(bin, WithoutPayMethod);
            return LoadServiceFromInfo(bin, "CardBIN", showTimer, srvInfo);
        }

        public Boolean LoadServiceByCardNumberBIN(string pan, Boolean showTimer = true)
        {
            Logger.InfoFormat("Загружаем сервис с CardBIN = {0}", pan.HideEndPan());
            ServiceInfo serviceInfo = ServiceInfoProvider.ServiceByCardNumberBIN(pan, WithoutPayMethod);
            return LoadServiceFromInfo(pan.HideEndPan(), "CardBIN", showTimer, serviceInfo);
        }

        public Boolean LoadServiceByIdentity(string identity, Boolean showTimer = true)
        {
            Logger.InfoFormat("Загружаем сервис с Identity = {0}", identity);
            ServiceInfo srvInfo = ServiceInfoProvider.ServiceByIdentity(identity);
            return LoadServiceFromInfo(identity, "Identity", showTimer, srvInfo);
        }

        private Boolean LoadServiceFromInfo(string value, string type, Boolean showTimer, ServiceInfo srvInfo)
        {
            if (srvInfo != null)
            {
                LoadService(srvInfo, showTimer);
                Logger.Info("Cервис " + srvInfo.Service.ServiceName + " загружен");
            }
            else
            {
                Logger.Info("Сервис с " + type + " = " + value + " не найден");
                return false;
            }
            return true;
        }

        public bool RemoveInvalidServices()
        {
            IClientServiceManager clientServiceManager = ClientServiceManager;
            if (clientServiceManager.IsDefaultState)
                return false;

            // Walking backwards keeps the indexes valid while items are removed. Invalid change
            // services (PaymentSource.Change) are kept.
            for (int i = clientServiceManager.ClientServices.Count - 1; i >= 0; i--)
            {
                IClientService srv = clientServiceManager.ClientServices[i];
                if (!srv.IsValid && !srv.PaymentSource.HasFlag(PaymentSource.Change))//IsValid = false - описывает ошибку в реквизитах, проверяю так как будет, что это не сдача
                {
                    Logger.InfoFormat($"Сервис #{srv.ServiceId}. Реквизиты = {srv.PropsStrHidden}." +
                                      " Не помечен как успешно прошедший валидацию, удаляем его из списка выбранных на оплату");
                    clientServiceManager.RemoveVariable(srv);
                }
            }

            // When nothing is left, the start page is loaded and false is returned, even though
            // services were removed.
            if (clientServiceManager.ClientServices.Count < 1)
            {
                UIManager.LoadStartPage();
                return false;
            }

            return true;
        }

        public Boolean RemoveServicesWhere(Func<IClientService, Boolean> predicate)
        {
            IClientServiceManager clientServiceManager = ClientServiceManager;
            // A null predicate or the default state removes nothing and returns false.
            if (clientServiceManager.IsDefaultState || predicate == null)
                return false;

            for (int i = clientServiceManager.ClientServices.Count - 1; i >= 0; i--)
            {
                IClientService srv = clientServiceManager.ClientServices[i];
                if (predicate(srv))
                {
                    Logger.InfoFormat($"Видаляємо Сервіс #{srv.ServiceId}. Реквізити = {srv.PropsStrHidden}.");
                    clientServiceManager.RemoveVariable(srv);
                }
            }
            if (clientServiceManager.ClientServices.Count < 1)
            {
                UIManager.LoadStartPage();
                return false;
            }
            return true;
        }

        public INCPContext NCPContext => _ncpContext;
        public int PayMethod
        {
            get
            {
                // While the non-cash context is active, its method wins over the stored id. The
                // setter writes both fields and pushes the value into every selected service.
                if (!this.NCPContext.IsContextActive)
                {
                    return this._payMethodId;
                }
                return NCPContext.PayMethod;
            }
            set
            {
                _ncpContext.PayMethod = value;
                _payMethodId = value;

                foreach (var clientService in this.ClientServiceManager.ClientServices)
                {
                    clientService.PaymentMethod = value;
                }
            }
        }

        public int PayMethodType
        {
            get { return PayMethod.PayMethodType().GetValueOrDefault(); }
        }

        public void EnsureCorrectPaymentMethod()
        {
            // For a non-cash method type, the NCP context is reset to the current method before
            // all services are aligned with it.
            if (this.PayMethodType == PaymentMethodTypes.NoCashPayment.GetId())
                _ncpContext.Clear(this.PayMethod);

            var expectedPaymentMethod = this.PayMethod;
            foreach(var clientService in this.ClientServiceManager.ClientServices)
            {
                clientService.PaymentMethod = expectedPaymentMethod;
            }
        }

        public void Clear(bool inUiThread = true)
        {
            // The synchronous clear runs on the UI thread, or in place when asked, while clearing
            // the receiver's variables always goes to a background thread.
            if (inUiThread)
                Run.OnUiThread(this, Clear);
            else
                Clear();

            Run.OnBackgroundThread(() => PaymentsReceiver.ClearAllImportantVars());
        }

        private void Clear()
        {
            IsClientConfirmed = false;
            // The current id is saved before the manager is cleared, so LatestServiceID keeps the
            // service that was active when the context was cleared.
            _lastServiceId = this.CurrentServiceID;
            this.IsMultiService = this.IsMultiService = this.IsBatchContext = IsAddTemplate = false;
            _ncpContext.Clear(0);

            Logger.Info("Очистка листа всех сервисов");
            this.ClientServiceManager.Clear();
            VerificationInfo = null;
            // The setter runs after the manager is cleared, so it only resets the non-cash context
            // and the stored id to cash.
            PayMethod = PaymentMethod.Cash.GetId();
            this.IsPaymentPaused = false;

            this.OverrideUids.Variables.Clear();
            this.OverrideUiText.Variables.Clear();
            this.RefundContext?.Clear();
        }

        public void ClearContext(bool inUiThread = true)
        {
            Clear(inUiThread);

            // Kiosk locks are closed after the clear is started. With inUiThread the clear may not
            // have finished yet.
            int kioskLocksClosed = this.KioskLockManager.CloseAllKioskLocks();
            if (kioskLocksClosed > 0)
                Logger.InfoFormat("Закрыто {0} ранее открытых блокировок", kioskLocksClosed);
        }

        public void ClearNcpContext()
        {
            _ncpContext.Clear(0);
        }

        /// <summary>
        /// Invalidates last service in collection
        /// </summary>
        public void ClearLastServiceValidation()
        {
            Logger.InfoFormat("Установка состояния последнего сервиса в не валиден");
            IClientService lastClientService = ClientServiceManager.LastItem;
            if (lastClientService == null)
            {
                Logger.Warn("Список сервисов пуст !");
                return;
            }
            lastClientService.IsValid = false;
        }

        /// <summary>
        /// Очищает переменные текущего сервиса
        /// </summary>
        public void ClearLastServiceVariables()
        {
            this.ClientServiceManager.CurrentItem.ClearVariables();
        }

        public void UpdateOverrideUids(Dictionary<String, String> uids)
        {
            if (uids == null)
                return;

            foreach (var keyValue in uids)
            {
                // Only keys that are new or have a changed value are written, so unchanged
                // bindings are not notified again. Existing keys that are not in the input are
                // kept.
                if (!OverrideUids.HasVariable(keyValue.Key) || (OverrideUids.ValueFor<String>(keyValue.Key) != keyValue.Value))
                {
                    OverrideUids[keyValue.Key] = keyValue.Value;
                }
            }
        }

        public void UpdateOverrideUiText(Dictionary<string, string> values)
        {
            // Unlike UpdateOverrideUids, this replaces the whole set, and a null argument leaves
            // it empty.
            this.OverrideUiText.Variables.Clear();
            if (values == null)
                return;

            foreach (var keyValue in values)
            {
                if (!OverrideUiText.HasVariable(keyValue.Key) || (OverrideUiText.ValueFor<string>(keyValue.Key) != keyValue.Value))
                {
                    OverrideUiText[keyValue.Key] = keyValue.Value;
                }
            }
        }

        public void UpdateOverrideUiText(IClientService service = null)
        {
            this.OverrideUiText.Variables.Clear();
            if (service == null)
                service = this.ClientServiceManager.CurrentItem;

            foreach (var pair in OverrideUiTextKeys.OverridableDataKeys)
            {
                string value = service[pair.Value] as string;
                if (!OverrideUiText.HasVariable(pair.Key) || (OverrideUiText.ValueFor<string>(pair.Key) != value))
                {
                    OverrideUiText[pair.Key] = value;
                }
            }
        }


        public void CheckServicesForClientConfirmation()
        {
            // Change services that need client confirmation are removed only when no service has
            // been confirmed at all.
            var isAllNotConfirmed = ClientServiceManager.ClientServices.All(x => x.Variables.ValueFor<String>("client_confirmed") != "1");


            if (isAllNotConfirmed)
            {
                var removeServices = ClientServiceManager.ClientServices.Where(x => x.Variables.ValueFor<String>("need_confirm_client") == "1" && x.PaymentSource == PaymentSource.ServiceCanPayout).ToList();
                removeServices?.Foreach(x =>
                {
                    Logger.InfoFormat("Видалення сервісу на здачу #{0} ({1}), ClientConfirmed = false.", x.ServiceId, x.Service.Name);
                    ClientServiceManager.RemoveVariable(x);
                });
                if (removeServices != null)
                {
                    // removeServices is never null, so this runs whenever the list is evaluated.
                    // The context stops being multi-service only when one service remains and
                    // IsMultiService was never set as a variable.
                    if (!AllVariables.HasNotNullVariable("IsMultiService") && ClientServiceManager.ClientServices.Count == 1)
                    {
                        IsMultiService = false;
                    }
                }

            }

        }

        public void LoadFinTelVerificationPage()
        {
            this.IsPaymentPaused = true;
            this.PaymentsReceiver.PauseReceive();
            this.UIManager.LoadFinTelVerificationPage(true);
        }

        public Int32[] AvailablePaymentMethods
        {
            get
            {
                BindingList<IClientService> clientServices = ClientServiceManager.ClientServices;
                if (clientServices.Any(o => o.AvailablePaymentMethods == null))
                    return new Int32[0];
                // The result is the intersection of the current item's methods with every
                // service's methods, so only methods that all selected services accept remain. For
                // example, {1,2,3} and {2,3,5} give {2,3}. If any service has a null list, the
                // whole result is empty, and LoadService treats an empty result as a logic error.
                return clientServices.Aggregate<IClientService, IEnumerable<Int32>>(ClientServiceManager.CurrentItem.AvailablePaymentMethods, (current, clientService) => current.Intersect(clientService.AvailablePaymentMethods)).ToArray();
            }
        }

        public Dictionary<String, String> VarsForAnalytics { get; } = new Dictionary<String, String>();

        /// <summary>
        /// VarsForAnalytics в форматированном виде(пригодном для отправки в POST)
        /// </summary>
        public String VarsForAnalyticsStr
        {
            get
            {
                if (!VarsForAnalytics.Any())
                    return String.Empty;

                StringBuilder str = new StringBuilder();

                foreach (var dict in VarsForAnalytics)
                {
                    // Semicolons and equals signs in values are percent-encoded so the key=value;
                    // pairs still split correctly. Keys are not encoded. For example, a value
                    // "a;b" becomes "a%3Bb".
                    str.Append(dict.Key + "=" + dict.Value.Replace(";", "%3B").Replace("=", "%3D") + ";");
                }
                return str.ToString();
            }
        }

        public void UpdateVarsForAnalytics()
        {
            List<String> updateList = new List<string>();
            updateList.Add("fin_tel_number");
            updateList.Add("tel_number");

            Int64 payId = ClientServiceManager.CurrentItem.GetServiceMainPayId();
            // A payId of zero is not recorded, and the previous pay_id and LatestPayId stay as
            // they were.
            if (payId != 0)
            {
                VarsForAnalytics.SetValue("pay_id", payId.ToString());
                _latestPayId = payId;
            }

            foreach (string var in updateList)
            {
                var val = AllVariables.ValueFor<string>(var);
                if (val != null)
                    VarsForAnalytics.SetValue(var, ValueFormatter.Trim(var, val));
            }
        }

        public void ClearVarsForAnalytics()
        {
            VarsForAnalytics.Clear();
        }

        public Int64 LatestPayId => _latestPayId;


        private Int64 _latestPayId;

        private volatile bool _isClientConfirmed = false;

    }
}
