namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Константы
    /// </summary>
    public class GlobalConstants
    {
        /// <summary>
        /// Начальная страница верификации
        /// </summary>
        public const string VerificationInitialPage = "Verification.InitialPage";
        
        /// <summary>
        /// Страница верификации на которую нужно переадресовать клиента после успешной верификации
        /// </summary>
        public const string VerificationSuccessPageOverride = "Verification.SuccessPageOverride";

        /// <summary>
        /// Пользовательский ввод в сессии
        /// </summary>
        public const string ClientServiceUserMoneyInput = "ClientService.UserMoneyInput";

        /// <summary>
        /// Требуется проверка системой проверки клиента
        /// </summary>
        public const string RequireOnlineValidation = "ClientService.RequireOnlineValidation";

        /// <summary>
        /// Необходимо принять соглашение на обработку данных
        /// </summary>
        public const string RequireProcessingAgreement = "RequireProcessingAgreement";
        /// <summary>
        /// Необходимо загрузить страницу валидатора
        /// </summary>
        public const string NeedLoadValidationPage = "NeedLoadValidationPage";

        /// <summary>
        /// Необходимо показывать детали платежа на странице ввода кода смс-ки
        /// </summary>
        public const string NeedShowDetailsOnSmsPage = "NeedShowDetailsOnSmsPage";

        /// <summary>
        /// Нужно установить последние команды на предыдущей странице
        /// </summary>
        public const string NeedSetLastCommandsOnPreviousPage = "NeedSetLastCommandsOnPreviousPage";

        /// <summary>
        /// Не закрывать киоск
        /// </summary>
        public const string DoNotCloseKioskLock = "DoNotCloseKioskLock";
        /// <summary>
        /// Оплата нескольких услуг
        /// </summary>
        public const string IsMultiService = "IsMultiService";

        /// <summary>
        /// Идентификация клиента с превышенным лимитом
        /// </summary>
        public const string IdentificationOfClientWithAnExceededLimit = "IdentificationOfClientWithAnExceededLimit";

        /// <summary>
        /// Введены телефон и калич финуслуг
        /// </summary>
        public const string FinTelNumberEntered = "FinTelNumberEntered";

        /// <summary>
        /// Идентификация клиента для обращения услуга сдача 
        /// </summary>
        public const string ValidationForCommunalChangeService = "ValidationForCommunalChangeService";

        /// <summary>
        /// Что необходимо сделать после прохождения страницы
        /// </summary>
        public const string PageNextAction = "PageNextAction";

        /// <summary>
        /// Источник выбора услуги для статистики
        /// </summary>
        public const string ServiceSourceStatistic = "ServiceSourceStatistic";

        /// <summary>
        /// Действие, которое было выполнено при выборе услуги (переход в группу или сразу услуга) в сессии
        /// </summary>
        public const string ServiceSourceStatisticButtonId = "ServiceSourceStatisticButtonId";

        /// <summary>
        /// Идентификатор группы, в которой был выбран сервис в сессии
        /// </summary>
        public const string ServiceSourceStatisticGroupId = "ServiceSourceStatisticGroupId";

        /// <summary>
        /// Только один счет для сдачи
        /// </summary>
        public const string OnlyOneBillForChange = "OnlyOneBillForChange";

        /// <summary>
        /// Метка пропустить проверку страницы "HavingOpenedUtilityService"
        /// </summary>
        public const string SkipMultiplyServicesPageProceed = "SkipMultiplyServicesPageProceed";

        /// <summary>
        /// Находимся либо на странице "ComnMoreAccounts" либо на странице "FrameCollectingPaymentsPage"
        /// </summary>
        public const string InProcessIdentificationForChangeService = "InProcessIdentificationForChangeService";

        /// <summary>
        /// Флаг корзина содержит услуги, для котоорых были изменены продукты
        /// </summary>
        public const string ContainsChangedOrdersProducts = "ContainsChangedOrdersProducts";

        /// <summary>
        /// Шаблон истории для страницы выбора суммы коммунальной услуги
        /// </summary>
        public const string CommunalSelectValuePageTemplateHistory = "CommunalSelectValuePageTemplateHistory";


        /// <summary>
        /// Необходимо проверка способом верификации клиентов
        /// </summary>
        public const string VerificationRequired = "verification_required";

        /// <summary>
        /// Сумма верификации, которую необходимо установить после верификации
        /// </summary>
        public const string PaySumToSetAfterVerification = "PaySumToSetAfterVerification";


        /// <summary>
        /// Батч платежный обьект находящийся в сессии
        /// </summary>
        public const string PaymentBatchInContext = "PaymentBatchInContext";

        /// <summary>
        /// Выбранные услуги которые не были найдены (не были возвращенны на последнем этапе  оплаты)
        /// </summary>
        public const string PaymentBatchNotFoundServices = "PaymentBatchNotFoundServices";

        /// <summary>
        /// Запрошенные услуги, для которых платежи не были сформированы
        /// </summary>
        public const string PaymentBatchNotSelectedServices = "PaymentBatchNotSelectedServices";

        /// <summary>
        /// Батч обратный процес. Номер платежа для которого он был создан - получать с редиса, получить по этому номеру сумму. Оплаты не делать
        /// </summary>
        public const string IsBackProcess = "IsBackProcess";
        /// <summary>
        /// Платежный батч прошел проверку
        /// </summary>
        public const string PaymentBatchValidated = "PaymentBatchValidated";

        /// <summary>
        /// Номер платежа главной услуги платежного запроса
        /// </summary>
        public const string MainPayId = "MainPayId";

        /// <summary>
        /// Идентификатор платежей для печати квитанций
        /// </summary>
        public const string PrintPaymentsModel = "PrintPaymentsModel";

        /// <summary>
        /// Чеки уже были распечатаны
        /// </summary>
        public const string IsReceiptsPrinted = "IsReceiptsPrinted";

        /// <summary>
        /// Действие после идентификации клиента
        /// </summary>
        public const string ActionAfterClientIdentification = "ActionAfterClientIdentification";

        /// <summary>
        /// Пропустить страницу многопоточных платежей после верификации
        /// </summary>
        public const string SkipFamilnyjAfterVerification = "SkipFamilnyjAfterVerification";

        /// <summary>
        /// Имя клиента
        /// </summary>
        public const string ClientName = "ClientName";

        /// <summary>
        /// Действие валидации после верификации
        /// </summary>
        public const string AfterVerifictionValidateAction = "AfterVerifictionValidateAction";

        /// <summary>
        /// Данные ответа на валидацию платежа
        /// </summary>
        public const string LastValidationResponseData = "LastValidationResponseData";

        /// <summary>
        /// Пропустить страницу при считывании штрихкода
        /// </summary>
        public const string SkipPageWhenReadingBarcode = "SkipPageWhenReadingBarcode";
    }
}
