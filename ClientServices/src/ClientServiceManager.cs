using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Threading;
using ClientServices.Annotations;
using Interfaces;
using Interfaces.ClientService;
using Interfaces.DB;
using Interfaces.Language;
using Interfaces.UI;
using log4net;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.Ad;
using Garvifen.BusinessObjects.Client;
using Garvifen.BusinessObjects.Payments;
using Garvifen.BusinessObjects.Service;
using Garvifen.BusinessObjects.Verification;
using Utilities;
using Utilities.ExtensionHelpers;

namespace ClientServices
{
    internal class ClientServiceManager : INotifyPropertyChanged, IClientServiceManager, IReseolveAfterInstall
    {
        private static readonly ILog Logger = LogManager.GetLogger("ClientServiceManager");

        private int _currentItemIndex;
        private IServiceParametersProvider _serviceParametersProvider;
        private IUIManager _uiManager;

        private readonly IDBBillsManager _billsManager = DependencyManager.Resolve<IDBBillsManager>();
        private readonly ILanguageContext _languageContext = DependencyManager.Resolve<ILanguageContext>();
        private readonly IAdProvider _adProvider = DependencyManager.Resolve<IAdProvider>();
        private bool? _isCalculatorButtonDisabled;
        private IClientServiceContext _clientServiceContext;

        private volatile bool _inWaitValidation;

        private readonly Dictionary<string, VariableType?> VarsToFillClientConfirmation = new Dictionary<string, VariableType?>
        {
            {"client_confirmed", null},
            {"fin_tel_number", VariableType.String},
            {"otp_code_ft", VariableType.String},
            {"client_cns_id", VariableType.Long}
        };
        private readonly ServiceInfo _defaultServiceInfo = new ServiceInfo { Service = new Service { Activated = true } };

        protected IUIManager UIManager => _uiManager ?? (_uiManager = DependencyManager.Resolve<IUIManager>());
        protected IServiceParametersProvider ServiceParametersProvider => _serviceParametersProvider ?? (_serviceParametersProvider = DependencyManager.Resolve<IServiceParametersProvider>());
        protected IClientServiceContext ClientServiceContext => _clientServiceContext ?? (_clientServiceContext = DependencyManager.Resolve<IClientServiceContext>());

        public IList<Variable> GlobalVariables { get; } = new List<Variable>();
        public Dictionary<int, CommonCategoryLimit> CategoryLimits { get; } = new Dictionary<int, CommonCategoryLimit>();

        public ClientServiceManager()
        {
            var bindingList = new BindingList<IClientService>();
            bindingList.ListChanged += ServicesListChanged;
            ClientServices = bindingList;
            Clear();
        }

        public bool VerificationPassed
        {
            // ToArray snapshots the list so the scan runs over a fixed copy of the items.
            get { return ClientServices.ToArray().Any(s => s.VerificationPassed == true); }
        }

        private bool AllowVerification => ClientServices.ToArray().Any(x => x.HasVariable("allowverification", "1"));

        public bool CanBeVerified
        {
            get
            {
                bool result = false;
                try
                {
                    if (ServerAllowedVerification.HasValue)
                        return ServerAllowedVerification.Value;
                    // A server decision, when present, overrides the local rule. Locally,
                    // verification is offered only before it has passed, and either some service
                    // allows it with none paid by a verified method, or any service carries
                    // allowverification=1.
                    result = !VerificationPassed && (ClientServices.ToArray().Any(s => s.Service.Service.VerificationAllowed) && ClientServices.ToArray().All(s => !s.Service.Service.IsPaymentMethodVerified) || AllowVerification);
                }
                catch
                {
                    result = false;
                }

                return result;
            }
        }

        public bool? ServerAllowedVerification { get; set; }

        public decimal TotalPaySum => ClientServices.Sum(x => x.UserMoneyInput.GetValueOrDefault(0));
        public decimal TotalCommission => ClientServices.Sum(x => x.TotalCommSum);
        public decimal TotalPaySumWithCommission => TotalPaySum + TotalCommission;

        public decimal GroupedTotalCommSum
        {
            // Per item, the larger of the two commission figures is taken; e.g. TotalCommSum 5 and
            // CommissionByPaySum 7 contribute 7.
            get { return ClientServices.Sum(x => Math.Max(x.TotalCommSum, x.CommissionByPaySum)); }
        }

        public decimal GroupedTotalPaySum
        {
            get { return ClientServices.Sum(x => x.TotalPaySum); }
        }

        public decimal GroupedTotalPaySumWithCommission
        {
            // Per item, the larger of the collected total and the entered amount is used, then
            // that item's commission is added.
            get { return ClientServices.Sum(x => Math.Max(x.TotalPaySum, x.UserMoneyInput.GetValueOrDefault(0)) + x.Commission); }
        }

        public decimal GroupedTotalPaySumWithoutCommission
        {
            get { return ClientServices.Sum(x => Math.Max(x.TotalPaySum, x.UserMoneyInput.GetValueOrDefault(0))); }
        }

        public long LastReceiptPayId { get; set; }
        public string LastEnteredPhone { get; set; }

        public DateTime AdTime { get; set; }

        public bool InWaitValidation => _inWaitValidation;


        private void ServicesListChanged(object sender, ListChangedEventArgs e)
        {
            // Only changes to a single item's property are translated into basket-level
            // notifications; add, remove and reset events are ignored here.
            if (e.ListChangedType != ListChangedType.ItemChanged || e.PropertyDescriptor == null) return;

            switch (e.PropertyDescriptor.Name)
            {
                case nameof(IClientService.TotalPaySum):
                {
                    NotifyPropertyChanged(nameof(TotalPaySum));
                    break;
                }
                case nameof(IClientService.TotalCashSum):
                {
                    NotifyPropertyChanged(nameof(PaidCash));
                    NotifyPropertyChanged(nameof(GroupedTotalPaySum));
                    NotifyPropertyChanged(nameof(GroupedTotalPaySumWithoutCommission));
                    NotifyPropertyChanged(nameof(GroupedTotalPaySumWithCommission));
                    break;
                }
                case nameof(IClientService.TotalCommSum):
                {
                    NotifyPropertyChanged(nameof(GroupedTotalCommSum));
                    NotifyPropertyChanged(nameof(TotalCommission));
                    break;
                }
                case nameof(IClientService.MaxPossibleCash):
                {
                    NotifyPropertyChanged(nameof(MaxPossibleCash));
                    break;
                }
                case nameof(IClientService.MinRequiredCash):
                    NotifyPropertyChanged(nameof(RequiredCash));
                    break;
                case nameof(IClientService.UserMoneyInput):
                {
                    NotifyPropertyChanged(nameof(AllMoneyReceived));
                    NotifyPropertyChanged(nameof(GroupedTotalPaySumWithCommission));
                    break;
                }
                case nameof(IClientService.IsDelivery):
                {
                    NotifyPropertyChanged(nameof(HasPaymentForDelivery));
                    NotifyPropertyChanged(nameof(AllMoneyReceived));
                    break;
                }
                case nameof(IClientService.VerificationPassed):
                    {
                        NotifyPropertyChanged(nameof(CanBeVerified));
                        break;
                    }
            }
        }

        public void ClearDelivery(IClientService service = null)
        {
            foreach (var cs in ClientServices)
            {
                // The passed service keeps its delivery state; every other service is reset.
                if (service != null && cs == service) continue;
                if (cs.IsDelivery)
                    cs.RestoreCashAndInputMoney(true, true);
                cs.IsDelivery = false;
            }
        }

        public BindingList<IClientService> ClientServices { get; }

        public IClientService this[long payId]
        {
            // An item matches either by its payment id or by its kiosk lock id.
            get { return ClientServices.FirstOrDefault(cs => cs.PayId == payId || cs.KioskLockId == payId); }
        }

        public int CurrentIndex
        {
            get { return _currentItemIndex; }
            set
            {
                // Values above the last index are clamped, but negative values are stored as
                // given, which RemoveVariable relies on to detect an empty basket.
                if (value > ClientServices.Count - 1)
                {
                    Logger.WarnFormat("Попытка установить значение больше допустимого ({0} > {1})", value, ClientServices.Count - 1);
                    value = ClientServices.Count - 1;
                }
                _currentItemIndex = value;
                NotifyCurrentServiceChanged();
            }
        }

        public IClientService ClientServiceByServiceInfo(ServiceInfo info)
        {
            return ClientServices.FirstOrDefault(o => o.Service == info);
        }

        public IClientService CurrentItem
        {
            // ElementAtOrDefault returns null instead of throwing when the index is outside the
            // list.
            get { return ClientServices.ElementAtOrDefault(_currentItemIndex); }
            // An item that is not in the list makes IndexOf return -1.
            set { CurrentIndex = ClientServices.IndexOf(value); }
        }

        public IClientService this[int idx]
        {
            get { return ClientServices[idx]; }
            set { ClientServices[idx] = value; }
        }

        public IClientService LastItem
        {
            get { return ClientServices[LastItemIndex]; }
            set { ClientServices[LastItemIndex] = value; }
        }

        public IClientService PreviousItem { get { return ClientServices[PreviousItemIndex]; } }

        public bool IsVerified
        {
            get { return ClientServices.Any(x => x.IsVerified); }
        }

        public bool IsPaymentMethodVerified
        {
            get { return ClientServices.Any(x => x.Service.Service.IsPaymentMethodVerified); }
        }

        public int LastItemIndex
        {
            get { return ClientServices.Count - 1; }
        }

        public int PreviousItemIndex
        {
            // Stays on the current index when there is at most one item or the first item is
            // current.
            get { return ClientServices.Count <= 1 || CurrentIndex == 0 ? CurrentIndex : CurrentIndex - 1; }
        }

        public bool AllMoneyReceived
        {
            get
            {
                // Money counts as received when every item either has an entered amount or is a
                // delivery.
                return !ClientServices.Any(o => !o.UserMoneyInput.HasValue && !o.IsDelivery);
            }
        }

        public bool HasPaymentForDelivery
        {
            get { return ClientServices.Any(o => o.IsDelivery); }
        }

        public decimal MaxPossibleCash
        {
            get
            {
                return ClientServices.Sum(o => o.MaxPossibleCash);
            }
        }

        public decimal GroupedTotalPayMax
        {
            get
            {
                // Unverified baskets fall back to the plain cash ceiling and ignore category
                // limits.
                if (!IsVerified)
                    return MaxPossibleCash;

                var limits = ClientServiceContext.VerificationInfo.CategoriesLimits;

                // Each category contributes the smaller of its override and the sum of its
                // services' PayMax, with 4999 used for a service without one; e.g. override 10000
                // and services 3000 plus null gives min(10000, 7999) = 7999.
                var result = limits.Sum(x => Math.Min(x.PayMaxOverride, x.PaymentsLimitGroup.Sum(s => s.Service.Service.PayMax ?? 4999)));

                // When the change service is last and has no category of its own, the category
                // count is one less than the item count, so its PayMax is added separately.
                if (ClientServiceContext.ContainsChangeService && limits.Count == ClientServices.Count - 1)
                {
                    result += ClientServiceContext.ClientServiceManager.LastItem.PayMax;
                }

                // The per-category sum is still capped by the overall verified maximum.
                return Math.Min(result, ClientServiceContext.VerificationInfo.TotalPayMax);
            }
        }

        public decimal GroupedPayMin
        {
            get { return ClientServices.Sum(x => x.PayMin); }
        }

        public decimal GroupedPayMax
        {
            get { return ClientServices.Sum(x => x.PayMax); }
        }

        public decimal GroupedTotalPayMaxWithoutComission
        {
            get { return ClientServices.Sum(o => o.VerificationMaxPossibleCashWithoutComission); }
        }

        public decimal GroupedPossiblePayMax
        {
            get
            {
                return GroupedTotalPayMax - ClientServices.Sum(x => x.TotalPaySum);
            }
        }

        public decimal TotalPayMax
        {
            get { return ClientServices.Sum(o => o.Service?.Service?.PayMax ?? o.MaxPossibleCash); }
        }

         public decimal RequiredCash
        {
            // The fractional minimum is rounded up to whole currency, and never falls below what
            // has already been paid in cash.
            get { return Math.Max(Math.Ceiling(ClientServices.Sum(variable => variable.MinRequiredCash)), PaidCash); }
        }

        public decimal PaidCash
        {
            get { return ClientServices.Sum(o => o.TotalCashSum); }
        }

        public IClientService AdditionalMobileService(decimal? additionalAmount)
        {

            var lastMobileNumberVar = LastItem
                .Variables
                .FirstOrDefault(o => o.Name == "tel_number" && o.Value != null);

            var prevMobileService = ClientServices.FirstOrDefault(r => r.PropsStr.Contains("tel_number") && r.PropsStr.Contains("parcelcode"));
            var prevMobileNumberVar = prevMobileService?.Variables.FirstOrDefault(o => o.Name == "tel_number" && o.Value != null);
            // A service that has both tel_number and parcelcode takes precedence over the last
            // item's number.
            if (lastMobileNumberVar == null || prevMobileService != null)
                lastMobileNumberVar = prevMobileNumberVar;

            if (lastMobileNumberVar == null) return null;
            var serviceInfo = ServiceDictionary.FindMobileAdditionalService(lastMobileNumberVar.Value.ToString(), false, additionalAmount);

            // If nothing matches with the requested amount, the search is repeated for the earlier
            // number without an amount.
            if (serviceInfo == null && prevMobileNumberVar != null)
                serviceInfo = ServiceDictionary.FindMobileAdditionalService(prevMobileNumberVar.Value.ToString(), false, null);

            if (serviceInfo == null) return null;
            // This renames the service object that the dictionary returned.
            serviceInfo.Service.ServiceName = lastMobileNumberVar.Value.ToString();

            return new ClientServiceData(serviceInfo)
            {
                Variables = { new Variable(lastMobileNumberVar) },
                DisplayData = lastMobileNumberVar.Value.SafeString(),
                IsValid = true
            };
        }

        public IEnumerable<IClientService> AdditionalServices
        {
            get
            {
                // At most four additional services are offered.
                return ServiceDictionary.AdditionalServices.Take(4).Select(o => new ClientServiceData(o) { IsValid = true, DisplayData = o.Service.ServiceName })
                    .Cast<IClientService>();
            }
        }

        public AdData LastAd
        {
            get { return _adProvider.GetLastAd(); }
            set { _adProvider.LastAd = value; }
        }

        public IClientService CreateVariable(ServiceInfo service)
        {
            var clientService =  new ClientServiceData(service);
            clientService.EntryPage = ServiceParametersProvider.GetValue<string>(clientService.ServiceId, "EntryPage");
            return clientService;
        }
        public IClientService UpdateVariable(IClientService servVariable, ServiceInfo service)
        {
            servVariable.Service = service;
            servVariable.EntryPage = ServiceParametersProvider.GetValue<string>(servVariable.ServiceId, "EntryPage");
            return servVariable;
        }

        public void AddService(ServiceInfo service)
        {
            AddVariable(CreateVariable(service));
        }

        public void AddVariable(IClientService mVar)
        {
            // A verification id already present on any item is copied to the new one, so all items
            // share it.
            var serviceWithVerification = ClientServices.FirstOrDefault(cs => cs.HasNotNullVariable("verification_id"));

            if (serviceWithVerification != null)
                mVar["verification_id", VariableType.Int, null, null, null, null] = serviceWithVerification["verification_id"];

            var serv = ClientServices.FirstOrDefault();

            // New items take the payment method of the first item in the basket.
            if(serv != null)
                mVar.PaymentMethod = serv.PaymentMethod;

            Logger.Info($"Добавляем сервис {mVar}");
            // The list is bound to the UI, so changes are queued on the dispatcher thread, and
            // CurrentIndex is moved to the new item there.
            Run.OnUiThread(this, () =>
            {
                ClientServices.Add(mVar);
                FillClientConfirmation();
                NotifyPropertyChanged("GroupedPayMax");
                NotifyPropertyChanged("GroupedPayMin");
                CurrentIndex = ClientServices.Count - 1;
                VariablesChanged?.Invoke(this, EventArgs.Empty);
            }, DispatcherPriority.Normal);
        }

        public void RemoveVariable(IClientService mVar)
        {
            Logger.InfoFormat("Удаляем сервис {0}", mVar);
            Run.OnUiThread(this, () =>
            {
                ClientServices.Remove(mVar);
                RemoveVerificationGroup(mVar);
                NotifyPropertyChanged("GroupedTotalPayMax");
                NotifyPropertyChanged("GroupedPayMin");
                NotifyPropertyChanged("GroupedTotalPayMaxWithoutComission");
                NotifyPropertyChanged("GroupedPossiblePayMax");
                NotifyPropertyChanged("GroupedPayMax");
                CurrentIndex = ClientServices.Count - 1;
                VariablesChanged?.Invoke(this, EventArgs.Empty);
            }, DispatcherPriority.Normal);

            // An empty basket leaves CurrentIndex at -1 after removal; Clear then restores the
            // single default item.
            if (CurrentIndex < 0)
            {
                Clear();
            }
        }

        private void RemoveVerificationGroup(IClientService mVar)
        {
            var cat = ClientServiceContext.VerificationInfo?.CategoriesLimits?.FirstOrDefault(x => x.PaymentsLimitGroup.Contains(mVar));
            cat?.PaymentsLimitGroup.Remove(mVar);
            // A category whose group becomes empty is dropped entirely.
            if (cat?.PaymentsLimitGroup.IsEmpty() == true)
                ClientServiceContext.VerificationInfo.CategoriesLimits.Remove(cat);
        }

        public void Clear()
        {
            // Clearing is queued on the UI thread before the default item is added, and with equal
            // priority the clear runs first.
            Run.OnUiThread(this, () => { ClientServices.Clear(); }, DispatcherPriority.Normal);
            // The basket always restores one placeholder item based on the shared default service
            // info; IsDefaultState tests for exactly that.
            AddVariable(new ClientServiceData(_defaultServiceInfo));
            GlobalVariables.Clear();
            CategoryLimits.Clear();
            ServerAllowedVerification = null;
        }

        public void AddChewedService()
        {
            AddVariable(new ClientServiceData(_defaultServiceInfo));
        }

        public void NotifyCurrentServiceChanged()
        {
            NotifyPropertyChanged("CurrentIndex");
            NotifyPropertyChanged("CurrentItem");
            NotifyPropertyChanged("GroupedTotalPayMax");
            NotifyPropertyChanged("GroupedPossiblePayMax");
            // The cached calculator setting belongs to the previous item, so it is reset to be
            // read again for the new current item.
            _isCalculatorButtonDisabled = null;
        }

        public void FillClientConfirmation()
        {
            try
            {
                // Nothing is copied while only the placeholder is present.
                if (CurrentItem?.Service == null || IsDefaultState) return;

                if (ClientServices.Any(x => !string.IsNullOrEmpty(x.Variables.ValueFor<string>("fin_tel_number"))))
                {
                    if (ClientServices.Any(x => string.IsNullOrEmpty(x.Variables.ValueFor<string>("fin_tel_number"))))
                    {
                        var confirmedServ = ClientServices.FirstOrDefault(x => !string.IsNullOrEmpty(x.Variables.ValueFor<string>("fin_tel_number")));
                        if (confirmedServ == null) return;
                        // Confirmation data comes from the first item that has a phone number and
                        // is copied to every item without one.
                        ClientServices?.Where(x => string.IsNullOrEmpty(x.Variables.ValueFor<string>("fin_tel_number")))?.Foreach(serv => FillClientConfirmationService(confirmedServ, serv));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);
            }
        }

        public void FillClientConfirmation(IClientService clientService)
        {
            // Only fills items that lack a fin_tel_number variable entirely, not those where it is
            // empty.
            if (!clientService.Variables.HasVariable("fin_tel_number"))
            {
                if (ClientServices.Any(x => !string.IsNullOrEmpty(x.Variables.ValueFor<string>("fin_tel_number"))))
                {
                    var confirmedServ = ClientServices.FirstOrDefault(x => !string.IsNullOrEmpty(x.Variables.ValueFor<string>("fin_tel_number")));

                    if (confirmedServ == null) return;
                    FillClientConfirmationService(confirmedServ, clientService);
                }
            }
        }

        public void SetUseMaxNonIdentifiedSumToAllServices(bool value)
        {
            ClientServices?.Where(x => x.PayMaxWithoutClientConfirmation.HasValue)?.Foreach(x => x.Service.Service.UseMaxNonIdentifiedSum = value);
        }

        private void FillClientConfirmationService(IClientService confirmedService, IClientService clientServiceToSet)
        {
            VarsToFillClientConfirmation?.Foreach(x =>
            {
                // Only non-null values are copied; a null type in the map is passed as the enum's
                // default value.
                if (confirmedService[x.Key] != null)
                    clientServiceToSet[x.Key, x.Value.GetValueOrDefault()] = confirmedService[x.Key];
            });
        }

        public void WaitValidationAd()
        {
            if (LastAd?.AdPlace == AdPlace.Preload)
            {
                // The volatile flag lets other threads read InWaitValidation while this thread
                // blocks in Thread.Sleep below.
                _inWaitValidation = true;
                var timeSpent = DateTime.UtcNow - AdTime;
                // The whole elapsed time is subtracted; e.g. 2.3 s elapsed yields 2300, and a
                // 5-second ad sleeps 2700 ms.
                var msSpent = (int)Math.Min(timeSpent.TotalMilliseconds, int.MaxValue);
                // AdTime on the ad is in seconds, hence the factor of 1000; a non-positive result
                // skips the sleep entirely.
                var sleep = LastAd.AdTime * 1000 - msSpent;
                if (sleep > 0)
                {
                    Thread.Sleep(sleep);
                }
                // Resetting AdTime and LastAd means a second call does nothing until a new preload
                // ad is recorded.
                AdTime = DateTime.MinValue;
                LastAd = null;
                _inWaitValidation = false;
            }
        }

        public bool IsDefaultState
        {
            get
            {
                return ClientServices.Count == 1 && CurrentItem.Service == _defaultServiceInfo;
            }
        }

        public bool ContainsChewedService
        {
            get
            {
                // A placeholder last item with service id 0 that already holds cash marks an
                // interrupted payment.
                return ClientServices?.Any() == true && LastItem.Service == _defaultServiceInfo && LastItem.ServiceId == 0 && LastItem.TotalCashSum != 0;
            }
        }

        protected IServiceDictionary ServiceDictionary => _serviceDictionary ?? (_serviceDictionary = DependencyManager.Resolve<IServiceDictionary>());
        private IServiceDictionary _serviceDictionary;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool ContainsVariable(IClientService service)
        {
            // Services flagged allow_duplicate_payments are never reported as duplicates.
            if (service.HasVariable("allow_duplicate_payments", "1"))
                return false;

            var servUserVars = service.Variables.Where(x => x.VarType == VariableType.User && x.Name != "pay_sum");

            // Duplicate means same service id with every user variable other than pay_sum matched
            // by name and string value; an item with no such variables matches vacuously.
            return ClientServices.Where(x => x.ServiceId == service.ServiceId && x != service)
                .Any(s => s.Variables.Where(x => x.VarType == VariableType.User && x.Name != "pay_sum").All(p => servUserVars.Any(v => v.Name == p.Name && v.Value.ToString() == p.Value.ToString())));
        }

        public void UpsertCategoryLimit(CommonCategoryLimit limit, IClientService service = null)
        {
            // Category id 0 is treated as no category and never stored.
            if (limit == null || limit.CommonCategoryId == 0)
                return;

            if (CategoryLimits.TryGetValue(limit.CommonCategoryId, out CommonCategoryLimit catLimit))
            {
                // Merging keeps the stricter payment count: the minimum when both have one,
                // otherwise whichever is set, and null only if neither is.
                catLimit.FMPaymentsCount = catLimit.FMPaymentsCount.HasValue && limit.FMPaymentsCount.HasValue ? Math.Min(limit.FMPaymentsCount.Value, catLimit.FMPaymentsCount.Value) : (catLimit.FMPaymentsCount.HasValue ? catLimit.FMPaymentsCount : limit.FMPaymentsCount);
                // For the amount, the larger of the two category maxima wins.
                catLimit.PayMaxForCommonCatrgory = Math.Max(catLimit.PayMaxForCommonCatrgory, limit.PayMaxForCommonCatrgory);
            }
            else
            {
                CategoryLimits.Add(limit.CommonCategoryId, limit);
            }

            // The stored entry is passed on, not the argument, so after a merge services receive
            // the merged object.
            FillCategoryLimitsToServices(CategoryLimits[limit.CommonCategoryId], service);
        }

        private void FillCategoryLimitsToServices(CommonCategoryLimit limit, IClientService service = null)
        {
            // Services that already carry a category limit keep it; only empty slots are filled.
            ClientServices?.Where(x => x.CategoryLimit == null && x.CommonCategoryId == limit.CommonCategoryId)?.Foreach(x => x.CategoryLimit = limit);
            service = service ?? CurrentItem;
            // A service not yet in the basket receives the limit only when its own category
            // matches and it has none.
            if (!ClientServices.Any(x => x == service) && service.CategoryLimit == null)
            {
                if (service?.CommonCategoryId == limit.CommonCategoryId)
                    service.CategoryLimit = limit;
            }
        }

        public bool CheckCountCommonCategoryLimit(out string message, CommonCategoryLimit commonCategoryLimit = null, IClientService service = null)
        {
            message = string.Empty;
            service = service ?? CurrentItem;
            // A service not yet in the basket counts as one extra payment.
            int addition = ClientServices.Any(x => x == service) ? 0 : 1;

            if (service.CommonCategoryId != null)
            {
                if (commonCategoryLimit == null)
                {
                    if (!CategoryLimits.TryGetValue(service.CommonCategoryId.Value, out commonCategoryLimit))
                    {
                        return true;
                    }
                }

                // Non-identified payments count only once valid; every other payment source always
                // counts.
                int currServicesCount = ClientServices.Count(x => (x.PaymentSource.HasFlag(PaymentSource.NonIdentification) && x.IsValid || !x.PaymentSource.HasFlag(PaymentSource.NonIdentification)) && x.CommonCategoryId == service.CommonCategoryId) + addition;

                // A null FMPaymentsCount makes this comparison false, so a category without a
                // count limit never fails here.
                if (currServicesCount > commonCategoryLimit.FMPaymentsCount)
                {
                    CommonServiceCategory typedCategory;
                    var canParseToEnum = service.CommonCategoryId.ToString().TryParseEnum(out typedCategory);
                    var text = $"Перевищено ліміт кількості платежів по категорії {service.CommonCategoryId}{(canParseToEnum ? $" ({typedCategory})" : string.Empty)}.";
                    Logger.Error(text);
                    message = _languageContext.TranslateWithDefault(Uids.CountCommonCategoryLimitExceeded, "Перевищено допустимий ліміт кількості платежів по категорії сервісу.");
                    return false;
                }
            }
            return true;
        }

        public bool CheckAmountCommonCategoryLimit(out string message, IClientService service = null)
        {
            message = string.Empty;
            service = service ?? CurrentItem;
            if (service.CommonCategoryId != null)
            {
                if (CategoryLimits.TryGetValue(service.CommonCategoryId.Value, out CommonCategoryLimit commonCategoryLimit))
                {
                    // A service already inside the category limit fails only when the available
                    // amount has gone negative; one outside it fails when the remainder cannot
                    // cover its own PayMin.
                    if ((service.IncludedInCategoryLimit && commonCategoryLimit.AvaliablePayMaxForCommonCatrgory < 0) || (!service.IncludedInCategoryLimit && commonCategoryLimit.AvaliablePayMaxForCommonCatrgory < service.PayMin))
                    {
                        CommonServiceCategory typedCategory;
                        var canParseToEnum = service.CommonCategoryId.ToString().TryParseEnum(out typedCategory);

                        var text = $"Доступна сума для внесення по категорії {service.CommonCategoryId}{(canParseToEnum ? $" ({typedCategory})" : string.Empty)} "
                                   + $"менша мінімальної по сервісу PayMaxCategory : {commonCategoryLimit.AvaliablePayMaxForCommonCatrgory:N2}₴ PayMin: {service.PayMin:N2}₴.";

                        Logger.Error(text);
                        message = _languageContext.TranslateWithDefault(Uids.AmountCommonCategoryLimitExceeded, "Перевищено допустимий ліміт суми платежів по категорії сервісу.");
                        return false;
                    }
                }
            }
            return true;
        }

        public void ReplaceChildervicesWithParentService(IClientService parentService)
        {
            // All children of the parent are removed first, so only the parent is added back.
            ClientServices.RemoveWhere(x => x.ParentService == parentService);
            AddVariable(parentService);
        }

        public bool CheckVerificationRequired()
        {
            if (CanBeVerified && GlobalVariables.HasVariable("verification_required"))
            {
                Logger.Info("Необхідна верифікація, розпочинаємо верифікацію...");
                UIManager.LoadStartVerificationPage(null);
                return true;
            }
            return false;
        }

        public event EventHandler VariablesChanged;

        public string DenominationMessage
        {
            get
            {
                var messageText = _languageContext.Translate(2185);
                var bills = _billsManager.GetAcceptedBills();
                var billsString = string.Empty;
                if (bills != null && bills.Any())
                {
                    billsString = string.Join(",", bills.Select(x => x.ToString()).ToArray());
                }
                else
                {
                    billsString = _languageContext.Translate(Uids.Denomination);
                }
                return string.Format(messageText, billsString);
            }
        }

        public string AllowedDenominationsOfBanknotes
        {
            get
            {
                var bills = _billsManager.GetAcceptedBills();
                var billsString = string.Empty;
                if (bills != null && bills.Any())
                {
                    billsString = string.Join(", ", bills.Select(x => x.ToString()).ToArray());
                }
                else
                {
                    billsString = _languageContext.Translate(Uids.Denomination);
                }

                return billsString;
            }
        }

        public bool IsCalculatorButtonDisabled
        {
            get
            {
                if (_isCalculatorButtonDisabled.HasValue)
                    return _isCalculatorButtonDisabled.Value;

                var value = ServiceParametersProvider.GetValue<string>(CurrentItem.ServiceId, "IsCalculatorButtonDisabled");
                if (string.IsNullOrEmpty(value))
                {
                    _isCalculatorButtonDisabled = false;
                    return _isCalculatorButtonDisabled.Value;
                }
                int result;
                // Only the text "1" disables the button; other or unparsable values enable it.
                _isCalculatorButtonDisabled = int.TryParse(value, out result) && result == 1;

                return _isCalculatorButtonDisabled.Value;
            }
        }

        public bool NeedPhoneConfirmation
        {
            get
            {
                if (CurrentItem.Service.Service.NeedPhoneConfirmation && ClientServiceContext.PayMethod.PayMethodType() == PaymentMethodTypes.Web.GetId())
                {
                    // Confirmation is needed only while no item has client_confirmed set to "1".
                    return ClientServices.All(x => x.Variables.ValueFor<string>("client_confirmed") != "1");
                }
                return false;
            }
        }

        public long? ClientCnsId => CurrentItem.Variables.ValueOrDefault("client_cns_id", 0L);
    }
}
