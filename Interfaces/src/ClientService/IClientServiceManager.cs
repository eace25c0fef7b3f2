using System;
using System.Collections.Generic;
using System.ComponentModel;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.Ad;
using Garvifen.BusinessObjects.Service;

namespace Interfaces.ClientService
{
    /// <summary>
    /// The basket of client services with its totals, limits and events.
    /// </summary>
    public interface IClientServiceManager : IReseolveAfterInstall
    {
        /// <summary>
        /// BindingList, so changes reach bound UI.
        /// </summary>
        BindingList<IClientService> ClientServices { get; }


        /// <summary>
        /// Two indexers: long looks up by payment id, int by position; an int argument picks the
        /// position overload.
        /// </summary>
        IClientService this[long payId] { get; }

        /// <summary>
        /// CurrentItem and CurrentIndex describe the same selection.
        /// </summary>
        int CurrentIndex { get; set; }

        IClientService ClientServiceByServiceInfo(ServiceInfo info);

        IClientService CurrentItem { get; set; }

        IClientService LastItem { get; set; }

        int LastItemIndex { get; }


        IClientService PreviousItem { get; }

        int PreviousItemIndex { get; }


        /// Проверка всех ли денег получила программа.
        bool AllMoneyReceived { get; }

        //Проверка получена ли оплата доставки
        bool HasPaymentForDelivery { get; }

        /// <summary>
        /// Сумма зачисления для активной услуги.
        /// </summary>
        decimal RequiredCash { get; }

        /// <summary>
        /// Получено наличности по активной услуге
        /// </summary>
        decimal PaidCash { get; }

        /// <summary>
        /// Decimal amounts throughout.
        /// </summary>
        decimal MaxPossibleCash { get; }

        /// <summary>
        /// Получаем максимальный допустимый платеж, возможный в кошельке
        /// </summary>
        decimal TotalPayMax { get; }



        /// <summary>
        /// Возвращает дополнительные услуги
        /// </summary>
        IEnumerable<IClientService> AdditionalServices { get; }

        /// <summary>
        /// найти услугу-донор прибавки для текущего пополнения. Если не найдено - возвращается null
        /// </summary>
        /// <param name="needAddAmount"></param>
        /// <returns></returns>
        IClientService AdditionalMobileService(decimal? needAddAmount = null);

        /// <summary>
        /// True when the basket is in its starting state.
        /// </summary>
        bool IsDefaultState { get; }

        /// <summary>
        /// Содержит ли кошелек недопустимую для продолжения платежа услугу
        /// </summary>
        bool ContainsChewedService { get; }

        /// <summary>
        /// Получаем сгрупированные и суммирванные данные - суммма комиссии по группам
        /// </summary>
        decimal GroupedTotalPayMax { get; }

        /// <summary>
        /// Получаем сгрупированные и суммирванные данные - потенциальную сумму платежа для группы
        /// </summary>
        decimal GroupedPossiblePayMax { get; }

        /// <summary>
        /// Получаем сгрупированные и суммирванные данные - максимальную допустимую сумму платежа рассчитаННУЮ по группам без учета комиссии
        /// </summary>
        decimal GroupedTotalPayMaxWithoutComission { get; }

        bool IsVerified { get; }

        bool CanBeVerified { get; }
        /// ----------- варианты рекламы ---------------

        /// <summary>
        /// Последняя на данный момент рекламка
        /// </summary>
        AdData LastAd { get; set; }

        /// <summary>
        /// Время последней рекламы
        /// </summary>
        DateTime AdTime { get; set; }

        /// <summary>
        /// Сообщить кошельку и всем сервисам о ожидании валидации владельцем карты через рекламку
        /// </summary>
        bool InWaitValidation { get; }


        void WaitValidationAd();

        /// ----------- варианты рекламы ---------------

        IClientService this[int idx] { get; set; }

        void ClearDelivery(IClientService service = null);

        long LastReceiptPayId { get; set; }

        /// <summary>
        /// Последний введенный в телефонном плагине номер телефона
        /// </summary>
        string LastEnteredPhone { get; set; }

        void AddVariable(IClientService mVar);

        bool ContainsVariable(IClientService service);

        IClientService CreateVariable(ServiceInfo service);

        /// <summary>
        /// Обновляем услугу в кошельке.
        /// </summary>
        /// <param name="servVariable">Обновляемая услуга.</param>
        /// <param name="service">Сервис с параметрами для обновления.</param>
        /// <returns>Обновленная услуга.</returns>
        IClientService UpdateVariable(IClientService servVariable, ServiceInfo service);

        void AddService(ServiceInfo service);

        void RemoveVariable(IClientService mVar);

        void Clear();

        void AddChewedService();

        void NotifyCurrentServiceChanged();

        void FillClientConfirmation();
        void FillClientConfirmation(IClientService clientService);
        /// <summary>
        /// Applies one flag to every service in the basket.
        /// </summary>
        void SetUseMaxNonIdentifiedSumToAllServices(bool value);

        /// <summary>
        /// Заменяет все дочерние сервисы переданного сервиса на переданный сервис.
        /// </summary>
        void ReplaceChildervicesWithParentService(IClientService parentService);

        /// <summary>
        /// Raised on property changes; VariablesChanged is raised on basket content changes.
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;

        event EventHandler VariablesChanged;

        string DenominationMessage { get; }

        string AllowedDenominationsOfBanknotes { get; }

        decimal TotalPaySum { get; }

        decimal TotalCommission { get; }

        decimal TotalPaySumWithCommission { get; }

        decimal GroupedTotalCommSum { get; }

        decimal GroupedTotalPaySum { get; }

        decimal GroupedTotalPaySumWithCommission { get; }

        decimal GroupedTotalPaySumWithoutCommission { get; }

        decimal GroupedPayMin { get; }

        decimal GroupedPayMax { get; }

        bool IsPaymentMethodVerified { get; }

        bool IsCalculatorButtonDisabled { get; }

        bool NeedPhoneConfirmation { get; }

        /// <summary>
        /// Null when there is no client id.
        /// </summary>
        long? ClientCnsId { get; }

        IList<Variable> GlobalVariables { get; }

        /// <summary>
        /// Keyed by int category id.
        /// </summary>
        Dictionary<int, CommonCategoryLimit> CategoryLimits { get; }

        /// <summary>
        /// Null means the server has not decided.
        /// </summary>
        bool? ServerAllowedVerification { get; set; }

        /// <summary>
        /// service defaults to null.
        /// </summary>
        void UpsertCategoryLimit(CommonCategoryLimit limit, IClientService service = null);

        /// <summary>
        /// A false return puts the reason in message.
        /// </summary>
        bool CheckCountCommonCategoryLimit(out string message, CommonCategoryLimit commonCategoryLimit = null, IClientService service = null);

        bool CheckAmountCommonCategoryLimit(out string message, IClientService service = null);

        bool CheckVerificationRequired();
    }
}
