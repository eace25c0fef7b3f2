using System;
using System.Collections.Generic;
using Interfaces.ClientService.Data;
using Interfaces.DataStructures;
using Garvifen.BusinessObjects.Ad;
using Garvifen.BusinessObjects.Service;

namespace Interfaces.ClientService
{
    /// <summary>
    /// Holds the customer's current service, payment method and basket variables for the session.
    /// </summary>
    public interface IClientServiceContext : IReseolveAfterInstall
    {
        /// <summary>
        /// Все переменные, которые будут отправлены в Delphi (обертка для dictionary (используется DictionaryProxy))
        /// </summary>
        IServiceVariableProxy AllVariables { get; }

        /// <summary>
        /// Same proxy type as AllVariables.
        /// </summary>
        IServiceVariableProxy UserVariables { get; }

        IBindableStorage OverrideUids { get; }

        IClientServiceManager ClientServiceManager { get; }
        IServiceParametersProvider ServiceParametersProvider { get; }

        /// <summary>
        /// Текущая услуга
        /// </summary>
        int CurrentServiceID { get; }

        /// <summary>
        /// Последняя услуга в списке
        /// </summary>
        int LatestServiceID { get; }


        /// <summary>
        /// Выбранный метод оплаты (Безналичный, наличный и т.п.)
        /// </summary>
        INCPContext NCPContext { get; }

        /// <summary>
        /// PayMethod is an int id; EnsureCorrectPaymentMethod is the check that it is one the
        /// context accepts.
        /// </summary>
        int PayMethod { get; set; }
        void EnsureCorrectPaymentMethod();
        ServiceStatus CurrentServiceStatus { get; }
        bool IsMultiService { get; set; }
        bool IsBatchContext { get; set; }
        bool IsAddTemplate { get; set; }

        /// <summary>
        ///  Процесс платежа приостановлен
        /// </summary>
        bool IsPaymentPaused { get; }

        /// <summary>
        /// Признак валидации услуги Смена оператора
        /// </summary>
        bool IsValidationForChangeService { get; }

        /// <summary>
        /// Признак "В кошельке присутствует услуга Смена оператора"
        /// </summary>
        bool ContainsChangeService { get; }

        /// <summary>
        /// Settable, unlike most flags here.
        /// </summary>
        bool IsClientConfirmed { get; set; }

        /// <summary>
        /// Отмена текущей услуги и загрузка основной
        /// </summary>
        void ChangeUpService(int serviceID);

        /// <summary>
        /// Загрузка услуги в контекст
        /// </summary>
        /// <param name="info"></param>
        /// <param name="showTimer"></param>
        bool LoadService(ServiceInfo info, bool showTimer = true, bool isBackProcess = false, bool reloadPage = false);

        /// <summary>
        /// Загрузка услуги в контекст без запуска таймера
        /// </summary>
        /// <param name="info"></param>
        void LoadServiceOnly(ServiceInfo info);

        /// <summary>
        /// Загрузка услуги в контекст
        /// </summary>
        void LoadService(int serviceID, bool clearServiceContext = true, bool showTimer = true, bool isBackProcess = false);

        /// <summary>
        /// Очищаем страницу и загружаем страницу выбора методов оплаты
        /// </summary>
        /// <param name="isBackProcess"></param>
        void LoadChoosePaymentMethodPage(bool showTimer = true, bool isBackProcess = false);

        /// <summary>
        /// Патамушта - хитро
        /// В КиоскАпи есть метод CheckService, который блокирует услуги абонентов с одним форматом ид.
        /// И в таком случае у нас все крашится.
        /// Метод обрабатывает TimeOut'ы
        /// </summary>
        /// <param name="serviceInfo"></param>
        /// <returns></returns>
        ServiceStatus GetServiceStatus(ServiceInfo serviceInfo);

        /// <summary>
        /// Добавляем услугу Смены оператора в кошелек
        /// </summary>
        void AddChangeService(IClientService variable, bool needOnlineValidation = true);

        /// <summary>
        /// Если в кошельке меньше двух услуг, чистим весь кошелек; если больше - инвалидируем последнюю.
        /// </summary>
        void InvalidateLastService();
        /// <summary>
        /// The second overload also reports through a nullable out flag whether the move is
        /// backward; null means not decided.
        /// </summary>
        string GetValidationPage();
        string GetValidationPage(IClientService variable, out bool? isBackProcess);
        string GetPreviousPage(IClientService variable);

        /// <summary>
        /// Поиск всех возможных услуг по предопределенному механизму
        /// в зоне реализации и загрузка первой найденной за срок тайм-аута
        /// в кошелек
        /// </summary>
        /// <param name="identity"></param>
        /// <param name="showTimer"></param>
        bool LoadServiceByIdentity(string identity, bool showTimer = true);

        /// <summary>
        /// Удаление невалидных услуг из кошелька
        /// </summary>
        bool RemoveInvalidServices();

        /// <summary>
        /// Returns whether anything was removed.
        /// </summary>
        bool RemoveServicesWhere(Func<IClientService, bool> predicate);

        /// <summary>
        /// Очищаем и контекст услуги и переходим на первый шаг
        /// </summary>
        void Clear(bool inUiThread = true);
        
        /// <summary>
        /// Чистим контекст услуги
        /// </summary>
        void ClearContext(bool inUiThread = true);

        /// <summary>
        /// Очищаем информацию о последней валидации услуги в Контролере НКП
        /// </summary>
        void ClearLastServiceValidation();

        /// <summary>
        /// Очищаем значения полей последней услуги
        /// </summary>
        void ClearLastServiceVariables();

        /// <summary>
        /// Доступные методы оплаты
        /// </summary>
        int[] AvailablePaymentMethods { get; }

        /// <summary>
        /// Поиск возможных услуг по предопределенному механизму (БИН карты)
        /// в зоне реализации и загрузка первой найденной за срок тайм-аута
        /// в кошелек
        /// </summary>
        /// <param name="bin"></param>
        /// <param name="showTimer"></param>
        bool LoadServiceByCardBIN(string bin, bool showTimer = true);

        /// <summary>
        /// Поиск возможных услуг по номеру карточки по предопределенному механизму (начало - БИН карты, конец - последние 4 цифры)
        /// в зоне реализации и загрузка первой найденной за срок тайм-аута
        /// в кошелек
        /// </summary>
        /// <param name="pan"></param>
        /// <param name="showTimer"></param>
        bool LoadServiceByCardNumberBIN(string pan, bool showTimer = true);

        /// <summary>
        ///  Приостановка платежа (lock каждого шага, запрет на ввод не финансовых параметров)
        /// </summary>
        void PausePayment();

        /// <summary>
        /// Продолжение платежа (unlock каждого шага, разрешение на ввод не финансовых параметров)
        /// </summary>
        void ContinuePayment();

        /// <summary>
        /// Only the NCP part; ClearContext and Clear reset more.
        /// </summary>
        void ClearNcpContext();

        /// <summary>
        /// доступ к контексту услуги через сервис-параметры
        /// </summary>
        IServiceVariableProxy this[IClientService clientService]{ get; }

        VerificationInfo VerificationInfo { get; }
        Dictionary<string, string> VarsForAnalytics { get; }
        string VarsForAnalyticsStr { get; }
        IBindableStorage OverrideUiText { get; }
        int PayMethodType { get; }
        int WithoutPayMethod { get; }

        /// <summary>
        /// A long, like the payment ids used by IClientServiceManager.
        /// </summary>
        long LatestPayId { get; }
        void SaveVerification(long verificationId, ICollection<Garvifen.BusinessObjects.Verification.VerificationMethod> verificationMethods);
        void UpdateOverrideUids(Dictionary<string, string> uids);
        void CheckServicesForClientConfirmation();
        void LoadFinTelVerificationPage();

        void UpdateVarsForAnalytics();
        void ClearVarsForAnalytics();
        void UpdateOverrideUiText(IClientService service = null);
        void UpdateOverrideUiText(Dictionary<string, string> uids);
    }
}
