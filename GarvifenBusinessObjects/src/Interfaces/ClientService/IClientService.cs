using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Interfaces.ClientService
{
    /// <summary>
    /// Editable state of one service payment at a kiosk: amounts, limits, commissions, variables
    /// and verification. It raises change notifications through INotifyPropertyChanged.
    /// </summary>
    public interface IClientService : Garvifen.BusinessObjects.Client.IClientServiceConvertible, INotifyPropertyChanged
    {
        Garvifen.BusinessObjects.Commissions.CommissionProcessorBase CommissionProcessor { get; set; }

        bool HasProperties { get; }

        /// <summary>
        /// Parameter name to value map; HasProperties reports whether it has any entries.
        /// </summary>
        System.Collections.Generic.Dictionary<string, string> Properties { get; }

        Garvifen.BusinessObjects.Service.ServiceInfo Service { get; set; }

        int ServiceGroupId { get; }

        /// <summary>
        /// Список маркировым полей, по которым нужно отслеживать задвоения
        /// </summary>
        List<string> DetailsForCheckingDuplicates { get; }

        /// <summary>
        /// Список сумм комиссий, которые можно показать клиенту
        /// </summary>
        System.Collections.Generic.IList<Garvifen.BusinessObjects.Commission> Commissions { get; }

        DateTime? PayOpenTime { get; set; }

        DateTime? PayCloseTime { get; set; }

        int? TimeOffset { get; set; }

        string EntryPage { get; set; }

        /// <summary>
        /// used if we need to select wrong service group services, select custom operator for the service
        /// </summary>
        Garvifen.BusinessObjects.Service.ServiceInfo OverrideService { set; }

        bool IsValid { get; set; }

        bool IsPaid { get; set; }

        bool IsNfcUsed { get; set; }

        /// <summary>
        /// Признак того, что был считан штрих код
        /// </summary>
        bool BarcodeReaded { get; set; }

        /// <summary>
        /// номер телефона введен клиентов для проведения нотофикации платежа на его номер телефона.
        /// </summary>
        string PhoneNumber { get; set; }

        /// <summary>
        /// Object for storing temporary  payment information.
        /// </summary>
        Garvifen.BusinessObjects.Payments.PaymentInfo PayInfo { get; }

        /// <summary>
        /// Сумма внесенная клиентом для покрытия платежа минус комиссия
        /// </summary>
        decimal TotalCashSum { get; set; }

        /// <summary>
        /// Комиссия взимаемая с клиента
        /// </summary>
        decimal TotalCommSum { get; }

        /// <summary>
        /// Сумма платежа
        /// </summary>
        decimal TotalPaySum { get; }

        int? StatusCodeId { get; set; }

        string PayDesc { get; set; }

        long KioskLockId { get; set; }

        void SetFixedPrice(decimal amount);

        /// <summary>
        /// payMin and payMax are optional bounds; null means they are not given.
        /// </summary>
        void SetRecommendedPrice(decimal amount, decimal? payMin = null, decimal? payMax = null);

        void ClearVariables();

        void ClearValidationVariables();

        decimal? UserMoneyInput { get; set; }

        /// <summary>
        /// Минимакльная сумма которую можно внести для покрытия платежа
        /// </summary>
        decimal PayMin { get; }

        /// <summary>
        /// Максимальная сумма которую можно внести для покрытия платежа
        /// </summary>
        decimal PayMax { get; }

        /// <summary>
        /// The limit after overrides are applied. PayMaxOverride takes the place of PayMax when it
        /// is not null.
        /// </summary>
        decimal RealPayMax { get; }

        /// <summary>
        /// Сумма внесенная клиентом для покрытия платежа минус комиссия
        /// </summary>
        decimal? UserMoneyCash { get; set; }

        decimal AdditionalCommission { get; }

        decimal? ReservMoneyCash { get; }

        /// <summary>
        /// Id платежа в терминальном шлюзе, к которому относится клиент-сервис, если все в порядке
        /// эта переменная должна быть равна PayInfo.PayId, иначе нужно очистить клиент-сервис и показать предупрежение
        /// клиенту
        /// </summary>
        long PayId { get; set; }

        string DisplayData { get; set; }

        Dictionary<string, Garvifen.BusinessObjects.Details.DisplayDetails> DisplayDetails { get; }

        List<string> HiddenDetails { get; set; }

        bool IsFixedPrice { get; set; }

        /// <summary>
        /// Показывает, была ли цена принята клиентом
        /// </summary>
        bool IsRecommendedPrice { get; set; }

        bool IsPartialPaid { get;}

        /// <summary>
        /// Пройдена ли претификация
        /// </summary>
        bool IsVerified { get; }

        /// <summary>
        /// Результат претификации
        /// </summary>
        bool? VerificationPassed { get; set; }

        /// <summary>
        /// Переопределяет лимит по сумме платежа устанавливаемый отдельно для каждого сервиса
        /// (PayMax). Если PayMaxOverride != null то для вычисления фактического лимита используется не PayMax, а PayMaxOverride.
        /// </summary>
        decimal? PayMaxOverride { get; set; }

        /// <summary>
        /// Limits used only when AllowPartialPay is set.
        /// </summary>
        decimal? PayMinPartialPay { get; set; }

        decimal? PayMaxPartialPay { get; set; }

        #region Verification

        /// <summary>
        /// Amount above which the client must confirm; UseMaxWithoutClientConfirmation tells
        /// whether this cap applies.
        /// </summary>
        decimal? PayMaxWithoutClientConfirmation { get; set; }

        bool UseMaxWithoutClientConfirmation { get; }

        #endregion

        #region Доставка

        bool IsDelivery { get; set; }
        
        #endregion

        #region Commisions

        /// <summary>
        /// Commission from the amount to pay. The overload with out also returns the Commission
        /// that matched.
        /// </summary>
        decimal GetCommissionByPaySum(decimal paySum);
        decimal GetCommissionByPaySum(decimal paySum, out Garvifen.BusinessObjects.Commission commission);

        /// <summary>
        /// Commission from the cash put in, which includes the commission.
        /// </summary>
        decimal CommissionByCashSum(decimal cashSum);
        decimal CommissionByCashSum(decimal cashSum, out Garvifen.BusinessObjects.Commission commission);

        decimal MinRequiredCash { get; }
        decimal MaxPossibleCash { get; }

        /// <summary>
        /// Returns the commission rule that applies to the total received.
        /// </summary>
        Garvifen.BusinessObjects.Commission GetRequiredCommission(decimal totalSumReceived);

        /// <summary>
        /// We will use override service base or not
        /// </summary>
        bool UseBaseCommissionForOverrideService { get; set; }

        Garvifen.BusinessObjects.Commission UsedCommission { get; set; }

        #endregion

        void UpdateMoneyValues();

        void SetVerificationLimitGroup(Garvifen.BusinessObjects.Verification.ClientServiceVerificationLimitGroup group);
        
        #region Variables

        object this[string name] { get; set; }
        /// <summary>
        /// Write-only indexer that stores a variable with its type and display metadata.
        /// </summary>
        object this[string name, Garvifen.BusinessObjects.VariableType type, int? sortOrder = null, string keyDislayValue = null, int? uid = null, bool? showOnlyOnFullDetails = null] { set; }

        bool HasVariable(string name);
        bool HasVariable(string name, string value);
        bool HasVariable<T>(string name, T value);

        bool HasNotNullVariable(string name);

        #endregion

        /// <summary>
        /// Валиден ли платеж (можно ли по нему проводить оплату)
        /// </summary>
        /// <param name="amount"></param>
        /// <returns></returns>
        bool IsMoneyAmountValid();
        /// <summary>
        /// Checks the given amount against the current limits; the overload without parameters
        /// checks the current sum.
        /// </summary>
        bool IsMoneyAmountValid(decimal amount);

        bool IsUserSelected { get; set; }
        bool IsMarkedAsInvalid { get; set; }

        /// <summary>
        /// Набор ключей, которые можно будет отображать клиенту вместо наборов name-value
        /// FirstName = Name 
        /// SecondName = MName 
        /// NumberOfChildren = VarKey1
        /// </summary>
        ICollection<Garvifen.BusinessObjects.Service.ServiceDisplayRequisite> DisplayRequisites { get; }

        void SetDisplayRequisite(Garvifen.BusinessObjects.Service.ServiceDisplayRequisite requisite);

        /// <summary>
        /// May return null when no closing time can be worked out.
        /// </summary>
        DateTime? GetPayCloseTime();

        int PaymentMethod { get; set; }

        int PaymentMethodType { get; }

        /// <summary>
        /// last payment method type, which was validated and comissions, limits and  min max was updated
        /// </summary>
        int LastValidatedPaymentMethod { get; set; }

        bool IsInitialValidation { get; set; }

        Garvifen.BusinessObjects.Payments.PaymentSource PaymentSource { get; set; }

        IEnumerable<int> AvailablePaymentMethods { get; }

        #region Analytics
        string UtmTags { get; set; }
        #endregion

        #region Fixed price properties
        bool IsFixedPriceReal { get; }
        #endregion

        #region Accumulated money properties
        decimal? CalculatedMoney { get; }
        #endregion

        #region Old Calc Model Properties

        decimal PaySumWithCommission { get; }

        /// <summary>
        /// Подсчет комиссии в случае, если сеть внесены деньги, но PaySum равно 0.
        /// </summary>
        decimal CommissionByPaySum { get; }
        decimal Commission { get; }

        /// <summary>
        /// Подсчет минимальной комиссии в случае, если денег еще не внесено
        /// </summary>
        decimal MinRequiredCommission { get; }

        decimal VerificationPossiblePayMax { get; }

        decimal VerificationMaxPossibleCash { get; }

        decimal VerificationMaxPossibleCashWithoutComission { get; }

        decimal MinPossibleCashWithoutComission { get; }

        #endregion

        /// <summary>
        /// Платеж был уже пройден претификацию (окно деталей)
        /// </summary>
        bool HasVerifiedValidation { get; set; }

        bool IsPreinfoShown { get; set; }

        bool FixedPriceEntered { get; set; }

        /// <summary>
        /// Billion on which user able to confirm any payment without any restrictions.
        /// </summary>
        bool IsClientConfirmed { get; set; }

        #region Communal

        decimal VerificationMaxPossibleCashWithoutComissionToShow { get; }

        Garvifen.BusinessObjects.CommunalProperties.CommunalInfo CommunalInfoContext { get; set; }
        Garvifen.BusinessObjects.CommunalProperties.ServiceTypeIcon ServiceType { get; set; }
        bool IsRest { get; set; }
        
        #endregion

        bool AllowPartialPay { get; set; }

        bool ProhibitEditingOnMultipleServicesPage { get; set; }

        #region Category limits

        /// <summary>
        /// CommonCategoryId from Service or OverrideService
        /// </summary>
        int? CommonCategoryId { get; }
        Garvifen.BusinessObjects.CommonCategoryLimit CategoryLimit { get; set; }

        decimal? PayMaxCategoryLimit { get; }
        bool IncludedInCategoryLimit { get; }
        
        #endregion
        

        int? SeviceStatisticId { get; set; }

        /// <summary>
        /// Links a child payment to its parent; ParentPayId holds the id.
        /// </summary>
        IClientService ParentService { get; set; }               

        /// <summary>
        /// Both flags default to true, so with no arguments both values are restored.
        /// </summary>
        void RestoreCashAndInputMoney(bool restoreMoneyCash = true, bool restoreMoneyInput = true);
        
        long ParentPayId { get; set; }

        /// <summary>
        /// The payment id the service is paid under: its parent's when it has one, else its own.
        /// </summary>
        long GetServiceMainPayId();

        int? AllowedVerificationTypeId { get; set; }

        long? PaymentBatchId { get; set; }

        long? PaymentBatchDataId { get; set; }

        bool? IsPaidBefore { get; set; }

        long? LastPayId { get; set; }      

        bool DisplayOnlyUserInputDetails { get; }
        #region Выплаты

        /// <summary>
        /// Признак того, что это услуга выплаты
        /// </summary>
        bool IsPayoutService { get; }

        /// <summary>
        /// Выплаты
        /// </summary>
	    long PayoutId { get; set; }

        /// <summary>
        /// Dispense amount (amount of bill that it dispensed by the NV11 (maybe more than Amount or less))
        /// </summary>
        decimal DispensedAmount { get; set; }

        /// <summary>
        /// Статус выплаты
        /// </summary>
        BusinessObjects.PayoutStatusCodes PayoutStatusCode { get; set; }

        /// <summary>
        /// Время выплаты
        /// </summary>
	    DateTime? PayoutOpenTime { get; set; }

        #endregion
    }
}
