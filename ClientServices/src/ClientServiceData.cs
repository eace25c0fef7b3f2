using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ClientServices.Annotations;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.Commissions;
using Garvifen.BusinessObjects.CommunalProperties;
using Garvifen.BusinessObjects.Details;
using Garvifen.BusinessObjects.Payments;
using Garvifen.BusinessObjects.Service;
using Garvifen.BusinessObjects.Verification;
using BusinessObjects;
using Interfaces.ClientService;
using Utilities.ExtensionHelpers;

namespace ClientServices
{
    /// <summary>
    /// One service of the customer's basket: the ServiceInfo being paid and the variables entered
    /// for it, with the amounts, limits and commissions worked out from them.
    /// The limits come from the service (PayMin/PayMax), narrowed by the overrides set on the item;
    /// the commissions are the service's commissions for the chosen payment method, computed by
    /// CommissionProcessor (none set: no commission).
    /// </summary>
    internal class ClientServiceData : IClientService
    {
        private ServiceInfo _service;
        private decimal _totalCashSum;
        private decimal? _userMoneyInput;
        private decimal? _userMoneyCash;
        private decimal? _reservMoneyCash;
        private decimal? _reservMoneyInput;
        private bool _isDelivery;
        private bool? _verificationPassed;
        private bool? _allowPartialPay;
        private int _paymentMethod;

        public ClientServiceData(ServiceInfo service)
        {
            _service = service;
            PayOpenTime = DateTime.Now;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void NotifyMoneyChanged()
        {
            NotifyPropertyChanged(nameof(TotalCashSum));
            NotifyPropertyChanged(nameof(TotalCommSum));
            NotifyPropertyChanged(nameof(TotalPaySum));
            NotifyPropertyChanged(nameof(MinRequiredCash));
            NotifyPropertyChanged(nameof(MaxPossibleCash));
        }

        private Service Info => _service?.Service;

        public ServiceInfo Service
        {
            get { return _service; }
            set
            {
                _service = value;
                NotifyPropertyChanged(nameof(Service));
                NotifyMoneyChanged();
            }
        }

        public ServiceInfo OverrideService
        {
            set { throw new NotSupportedException(); }
        }

        public CommissionProcessorBase CommissionProcessor { get; set; } = new CommissionProcessor();

        public int ServiceId => Info?.ServiceID ?? 0;

        public int ServiceGroupId => Info?.ServicesGroup?.GroupID ?? 0;

        public List<string> DetailsForCheckingDuplicates => Info?.ServicesGroup?.DetailsForCheckingDuplicates.GetList() ?? new List<string>();

        #region Variables

        public IList<Variable> Variables { get; } = new List<Variable>();

        /// <summary>
        /// The payment details: the user's input and payment variables that have a value.
        /// </summary>
        public Dictionary<string, string> Properties
        {
            get
            {
                var properties = new Dictionary<string, string>();
                foreach (var variable in Variables.Where(v => v.HasValue && (v.VarType == VariableType.UserInput || v.VarType == VariableType.Payment || v.VarType == VariableType.PaymentParam)))
                    properties.SetValue(variable.Name, variable.Value.ToString());
                return properties;
            }
        }

        public bool HasProperties => Properties.Any();

        public string PropsStr => Properties.GetPropsStr();

        public string PropsStrHidden => Properties.ToDictionary(p => p.Key, p => p.Value.HideMiddle()).GetPropsStr();

        public object this[string name]
        {
            get { return Variables.FirstOrDefault(v => v.Name == name)?.Value; }
            set
            {
                var variable = Variables.FirstOrDefault(v => v.Name == name);
                if (variable != null)
                    variable.Value = value;
                else
                    Variables.Add(new Variable(name, value, VariableType.Temporary));
            }
        }

        public object this[string name, VariableType type, int? sortOrder = null, string keyDislayValue = null, int? uid = null, bool? showOnlyOnFullDetails = null]
        {
            set
            {
                Variables.Remove(Variables.FirstOrDefault(v => v.Name == name));
                Variables.Add(new Variable(name, value, type, sortOrder, keyDislayValue, uid, showOnlyOnFullDetails));
            }
        }

        public bool HasVariable(string name) => Variables.HasVariable(name);

        public bool HasVariable(string name, string value) => Variables.Any(v => string.Equals(v.Name, name, StringComparison.InvariantCultureIgnoreCase) && v.Value?.ToString() == value);

        public bool HasVariable<T>(string name, T value) => throw new NotSupportedException();

        public bool HasNotNullVariable(string name) => Variables.Any(v => string.Equals(v.Name, name, StringComparison.InvariantCultureIgnoreCase) && v.Value != null);

        public void ClearVariables()
        {
            Variables.Clear();
        }

        public void ClearValidationVariables() => throw new NotSupportedException();

        #endregion

        #region State

        public DateTime? PayOpenTime { get; set; }
        public DateTime? PayCloseTime { get; set; }
        public int? TimeOffset { get; set; }
        public string EntryPage { get; set; }
        public bool IsValid { get; set; }
        public bool IsPaid { get; set; }
        public bool IsNfcUsed { get; set; }
        public bool BarcodeReaded { get; set; }
        public string PhoneNumber { get; set; }
        public int? StatusCodeId { get; set; }
        public string PayDesc { get; set; }
        public long KioskLockId { get; set; }
        public long PayId { get; set; }
        public string DisplayData { get; set; }
        public Dictionary<string, DisplayDetails> DisplayDetails { get; } = new Dictionary<string, DisplayDetails>();
        public List<string> HiddenDetails { get; set; }
        public bool IsFixedPrice { get; set; }
        public bool IsRecommendedPrice { get; set; }
        public bool IsUserSelected { get; set; }
        public bool IsMarkedAsInvalid { get; set; }
        public int LastValidatedPaymentMethod { get; set; }
        public bool IsInitialValidation { get; set; }
        public PaymentSource PaymentSource { get; set; }
        public string UtmTags { get; set; }
        public bool HasVerifiedValidation { get; set; }
        public bool IsPreinfoShown { get; set; }
        public bool FixedPriceEntered { get; set; }
        public bool IsClientConfirmed { get; set; }
        public CommunalInfo CommunalInfoContext { get; set; }
        public ServiceTypeIcon ServiceType { get; set; }
        public bool IsRest { get; set; }
        public bool ProhibitEditingOnMultipleServicesPage { get; set; }
        public CommonCategoryLimit CategoryLimit { get; set; }
        public int? SeviceStatisticId { get; set; }
        public IClientService ParentService { get; set; }
        public long ParentPayId { get; set; }
        public int? AllowedVerificationTypeId { get; set; }
        public long? PaymentBatchId { get; set; }
        public long? PaymentBatchDataId { get; set; }
        public bool? IsPaidBefore { get; set; }
        public long? LastPayId { get; set; }
        public long PayoutId { get; set; }
        public decimal DispensedAmount { get; set; }
        public PayoutStatusCodes PayoutStatusCode { get; set; } = PayoutStatusCodes.Unknown;
        public DateTime? PayoutOpenTime { get; set; }
        public bool UseBaseCommissionForOverrideService { get; set; }
        public Commission UsedCommission { get; set; }
        public decimal? PayMaxOverride { get; set; }
        public decimal? PayMinPartialPay { get; set; }
        public decimal? PayMaxPartialPay { get; set; }
        public decimal? PayMaxWithoutClientConfirmation { get; set; }

        public bool IsDelivery
        {
            get { return _isDelivery; }
            set
            {
                _isDelivery = value;
                NotifyPropertyChanged(nameof(IsDelivery));
            }
        }

        public bool? VerificationPassed
        {
            get { return _verificationPassed; }
            set
            {
                _verificationPassed = value;
                NotifyPropertyChanged(nameof(VerificationPassed));
            }
        }

        public bool IsVerified => VerificationPassed == true;

        public bool UseMaxWithoutClientConfirmation => PayMaxWithoutClientConfirmation.HasValue && !IsClientConfirmed;

        public bool AllowPartialPay
        {
            get { return _allowPartialPay ?? Info?.AllowPartialPay ?? false; }
            set { _allowPartialPay = value; }
        }

        public bool IsPayoutService => Info?.IsPayoutService ?? false;

        public bool DisplayOnlyUserInputDetails => throw new NotSupportedException();

        public int PaymentMethod
        {
            get { return _paymentMethod; }
            set
            {
                _paymentMethod = value;
                NotifyPropertyChanged(nameof(PaymentMethod));
                NotifyMoneyChanged();
            }
        }

        public int PaymentMethodType => throw new NotSupportedException();

        /// <summary>
        /// The payment methods the service has commissions for.
        /// </summary>
        public IEnumerable<int> AvailablePaymentMethods => _service?.PayCommissions?.Select(c => c.PaymentMethod).Distinct().ToList();

        public int? CommonCategoryId => Info?.ServiceCategory?.CommonServiceCategoryId;

        /// <summary>
        /// The service's amount counts in its category limit once it has been entered.
        /// </summary>
        public bool IncludedInCategoryLimit => CategoryLimit != null && UserMoneyInput.HasValue;

        public decimal? PayMaxCategoryLimit => throw new NotSupportedException();

        public ICollection<ServiceDisplayRequisite> DisplayRequisites => throw new NotSupportedException();

        public void SetDisplayRequisite(ServiceDisplayRequisite requisite) => throw new NotSupportedException();

        public DateTime? GetPayCloseTime() => PayCloseTime;

        public long GetServiceMainPayId() => ParentPayId != 0 ? ParentPayId : PayId;

        public void SetVerificationLimitGroup(ClientServiceVerificationLimitGroup group) => throw new NotSupportedException();

        #endregion

        #region Money

        public decimal? PayAmount => UserMoneyInput;

        public decimal? UserMoneyInput
        {
            get { return _userMoneyInput; }
            set
            {
                _reservMoneyInput = _userMoneyInput;
                _userMoneyInput = value;
                NotifyPropertyChanged(nameof(UserMoneyInput));
            }
        }

        public decimal? UserMoneyCash
        {
            get { return _userMoneyCash; }
            set
            {
                _reservMoneyCash = _userMoneyCash;
                _userMoneyCash = value;
                NotifyPropertyChanged(nameof(UserMoneyCash));
            }
        }

        public decimal? ReservMoneyCash => throw new NotSupportedException();

        public void RestoreCashAndInputMoney(bool restoreMoneyCash = true, bool restoreMoneyInput = true)
        {
            if (restoreMoneyCash)
                UserMoneyCash = _reservMoneyCash;
            if (restoreMoneyInput)
                UserMoneyInput = _reservMoneyInput;
        }

        public decimal TotalCashSum
        {
            get { return _totalCashSum; }
            set
            {
                _totalCashSum = value;
                NotifyMoneyChanged();
            }
        }

        public decimal TotalCommSum => TotalCashSum == 0 ? 0 : CommissionByCashSum(TotalCashSum);

        public decimal TotalPaySum => TotalCashSum - TotalCommSum;

        public decimal PaySumWithCommission => TotalPaySum + TotalCommSum;

        public decimal PayMin => AllowPartialPay && PayMinPartialPay.HasValue ? PayMinPartialPay.Value : Info?.PayMin ?? 0;

        public decimal PayMax => AllowPartialPay && PayMaxPartialPay.HasValue ? PayMaxPartialPay.Value : Info?.PayMax ?? 0;

        public decimal RealPayMax => PayMaxOverride ?? PayMax;

        public decimal MinRequiredCash => PayMin + GetCommissionByPaySum(PayMin);

        public decimal MaxPossibleCash => RealPayMax + GetCommissionByPaySum(RealPayMax);

        public decimal MinPossibleCashWithoutComission => PayMin;

        public decimal VerificationPossiblePayMax => RealPayMax;

        public decimal VerificationMaxPossibleCash => throw new NotSupportedException();

        public decimal VerificationMaxPossibleCashWithoutComission => VerificationPossiblePayMax;

        public decimal VerificationMaxPossibleCashWithoutComissionToShow => VerificationMaxPossibleCashWithoutComission;

        public bool IsPartialPaid => throw new NotSupportedException();

        public bool IsFixedPriceReal => throw new NotSupportedException();

        /// <summary>
        /// The cash the entered amount needs, its commission included.
        /// </summary>
        public decimal? CalculatedMoney => UserMoneyInput.HasValue ? UserMoneyInput.Value + GetCommissionByPaySum(UserMoneyInput.Value) : (decimal?)null;

        public decimal CommissionByPaySum => GetCommissionByPaySum(UserMoneyInput.GetValueOrDefault());

        public decimal Commission => TotalCommSum > 0 ? TotalCommSum : CommissionByPaySum;

        public decimal MinRequiredCommission => GetCommissionByPaySum(PayMin);

        public decimal AdditionalCommission => throw new NotSupportedException();

        public PaymentInfo PayInfo => throw new NotSupportedException();

        /// <summary>
        /// The service's commissions for the chosen payment method.
        /// </summary>
        public IList<Commission> Commissions => _service?.PayCommissions?.Where(c => c.PaymentMethod == PaymentMethod).ToList() ?? new List<Commission>();

        public IList<Commission> CommissionsOverride => _service?.CommissionsOverride;

        private DateTime OpenTime => PayOpenTime ?? DateTime.Now;

        public decimal GetCommissionByPaySum(decimal paySum) => GetCommissionByPaySum(paySum, out _);

        public decimal GetCommissionByPaySum(decimal paySum, out Commission commission)
        {
            commission = null;
            return CommissionProcessor?.CommissionByPaySum(Commissions, paySum, OpenTime, out commission, false) ?? 0;
        }

        public decimal CommissionByCashSum(decimal cashSum) => CommissionByCashSum(cashSum, out _);

        public decimal CommissionByCashSum(decimal cashSum, out Commission commission)
        {
            commission = null;
            return CommissionProcessor?.CommissionByCashSum(Commissions, cashSum, OpenTime, out commission, false) ?? 0;
        }

        public Commission GetRequiredCommission(decimal totalSumReceived)
        {
            return CommissionProcessor?.GetRequiredCommission(Commissions, totalSumReceived, OpenTime, false);
        }

        public void SetFixedPrice(decimal amount) => throw new NotSupportedException();

        public void SetRecommendedPrice(decimal amount, decimal? payMin = null, decimal? payMax = null) => throw new NotSupportedException();

        public void UpdateMoneyValues() => throw new NotSupportedException();

        public bool IsMoneyAmountValid() => throw new NotSupportedException();

        public bool IsMoneyAmountValid(decimal amount) => throw new NotSupportedException();

        #endregion

        public override string ToString()
        {
            return $"#{ServiceId} {_service?.Name}";
        }
    }
}
