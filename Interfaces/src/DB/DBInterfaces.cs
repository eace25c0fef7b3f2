using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Linq;
using System.Data.SQLite;

using Garvifen.Common.BusinessObjects;
using Garvifen.BusinessObjects;
using Garvifen.BusinessObjects.User;
using Garvifen.BusinessObjects.Statistic;
using Garvifen.BusinessObjects.Service;
using Garvifen.BusinessObjects.Payments;
using Garvifen.BusinessObjects.Payouts;
using Garvifen.BusinessObjects.Event;
using Garvifen.BusinessObjects.Survey;
using Garvifen.BusinessObjects.Media;
using Garvifen.BusinessObjects.Map;
using Garvifen.BusinessObjects.СustomerRatings;
using Garvifen.BusinessObjects.Kiosk;
using Garvifen.BusinessObjects.KioskApi.Contracts.Responses.Update;

using Interfaces.ClientService.Data;
using Interfaces.DB.Events;
using Interfaces.Event;
using Garvifen.BusinessObjects.UiResources;
using Garvifen.BusinessObjects.KioskToDo;
using Garvifen.BusinessObjects.NonCashPayments;
using Interfaces.ClientService;
using Interfaces.Device;
using Garvifen.BusinessObjects.Certificates;
using Interfaces.DB.Enums;
using Garvifen.BusinessObjects.Ad;
using IMultimedia = Garvifen.BusinessObjects.Media.IMultimedia;

namespace Interfaces.DB
{        
    public interface IExecuteQuery
    {
        /// <summary>
        /// Returns the query result as one string, so callers must parse it themselves; the text is
        /// run as given, with no parameters.
        /// </summary>
        string ExecuteSelectQuery(string text);
        /// <summary>
        /// The int result is the count reported for a non-select statement, so zero means nothing
        /// matched rather than an error.
        /// </summary>
        int ExecuteOtherQuery(string text);
    }

    /// <summary>
    /// Row counts per table, usable to tell whether the terminal data has been loaded; zero means
    /// the table is empty.
    /// </summary>
    public interface IDBTerminalDataProvider
    {
        int ServicesCount { get; }
        int LanguagesCount { get; }
        int ServiceUsersCount { get; }
        int KioskPropertiesCount { get; }
        int PlayListFilesCount { get; }
        /// <summary>
        /// The only count typed as long, so it is not interchangeable with the int counts beside
        /// it.
        /// </summary>
        long AddressesCount { get; }
        int SurveyQuestionCount { get; }
        int PaymentMethodsCount { get; }
        /// <summary>
        /// The misspelled name is part of the contract and implementers must match it exactly.
        /// </summary>
        int BillAcceptInfosCuont { get; }
        int MultimediasCount { get; }
        int DetailsDictionaryCount { get; }
        int BlacklistDetailsDictionaryCount { get; }
    }

    // Interface IDBManager. Declares methods the DBManager class needs
    // to implement. 
    public interface IDBManager : IInitializable
    {
        /// <summary>
        /// Rebuilds the database file to reclaim space; callers should not hold an open transaction
        /// while it runs.
        /// </summary>
        void Vacuum();
        bool Exists { get; }

        int DbVersion { get; }

        /// <summary>
        /// Error state is settable by callers, so a flag left set by one caller stays visible to
        /// the next until someone clears it.
        /// </summary>
        bool HasError { get; set; }
        string ErrorMessage { get; set; }

        void Create();
        /// <summary>
        /// withoutCert builds the new database without tying its password to a certificate.
        /// </summary>
        void Recreate(bool withoutCert = false);

        void TestConnection();

        /// <summary>
        /// The database password is derived from the certificate, so the certificate used here must
        /// still be available to open the database later.
        /// </summary>
        void ChangePassword(X509Certificate2 cert);

        /// <summary>
        /// Both versions come back so the caller can tell whether an upgrade ran; they are equal
        /// when the schema was already current.
        /// </summary>
        void UpdateDbStructure(out int oldVersion, out int newVersion);

        event EventHandler<DbErrorArgs> DbError;

        bool CheckForCompatibility(int terminalId);
        string ConnectionString { get; }
        bool DbExists();
        /// <summary>
        /// This overload also takes the serial number of a certificate, so two certificates can
        /// take part in one password change.
        /// </summary>
        void ChangePassword(string certSerialNumber, X509Certificate2 cert);

        /// <summary>
        /// Returns false on damage and puts the reason in message; the database is left as it is.
        /// </summary>
        bool IntegrityCheck(out string message);
        /// <summary>
        /// Unlike IntegrityCheck, a failed check here can replace the database, so every unsent row
        /// is lost.
        /// </summary>
        bool IntegrityCheckAndRecreateIfDamaged(bool withoutCert = false);

        bool RecreateDb();
    }

    public interface IDBCertificates
    {
        /// <summary>
        /// certType defaults to the payment type; a null certificate leaves the key pair without a
        /// certificate.
        /// </summary>
        void InsertSignCertificate(string privateKey, string publicKey, byte certType = (byte)CertificateType.PaymentSign, X509Certificate2 certificate = null);
        /// <summary>
        /// With no certificate given, the lookup is not filtered by one.
        /// </summary>
        PaymentSignCertificate GetPaymentSignCertificate(X509Certificate2 cert = null);

        void MarkPaymentSignCertificateAsSent(int paymentSignCertificateId);

        void DeletePaymentSignCertificate(int paymentSignCertificateId);

        void DeleteAllPaymentSignCertificate();
    }

    public interface IDBStatisticManager
    {
        void UpdateStatisticsTypes(List<StatisticType> info);

        StatisticType GetStatisticType(StatisticEventArgs e);

        List<KioskStatistics> StatisticsToSend { get; }
        /// <summary>
        /// Only the rows passed in are marked, so rows added after StatisticsToSend was read stay
        /// unsent.
        /// </summary>
        void MarkStatisticsAsSend(List<KioskStatistics> kStatistics);
        /// <summary>
        /// objId may be null for statistics that do not belong to any object; accountingTime picks
        /// the time bucket.
        /// </summary>
        KioskStatistics GetKioskStatistic(int statisticTypeId, int? objId, DateTime accountingTime);
        /// <summary>
        /// Adds to the stored value instead of replacing it, so calling this twice for one event
        /// counts it twice.
        /// </summary>
        void UpdateKioskStatistic(int kioskStatisticId, decimal addStatisticValue);
        void InsertKioskStatistic(KioskStatistics kioskStatistic);

        /// <summary>
        /// Add into database service transition data
        /// on condition that a statistics setting is active
        /// </summary>
        /// <param name="transitionFrom">transition from service page</param>
        /// <param name="servId">service id</param>
        /// <returns></returns>
        int AddServiceStatistic(ServiceStatisticType transitionFrom, int servId,
            int? buttonId = null, int? servGroupId = null, bool isMulticontext = false);

        List<ServiceStatistic> ServiceStatisticsToSend { get; }
        void MarkServiceStatisticsAsSend(List<ServiceStatistic> serviceStatistics);
        /// <summary>
        /// Removes rows by the period given.
        /// </summary>
        void DeleteServiceStatistic(DateTime period);

        /// <summary>
        /// Increase number_of_payments value be one for serviceStatistic with ids which are in the input array,
        /// unless I have the number_of_payments already. In a such case do nothing. 
        /// </summary>
        /// <param name="serviceStatisticIds"></param>
        void IncreaseNumberOfPayments(IEnumerable<int> serviceStatisticIds);
    }

    public interface IDBKioskData
    {
        int KioskPropertiesCount { get; }
        bool CanBeEncashedWithoutCassette { get; }
        KioskMap MapData { get; }

        string GetKioskProperty(string name);
        string GetKioskProperty(KioskPropertyKeys prop);
        string GetKioskProperty(KioskPropertyKeys prop, out DateTime? timeStamp);
        string GetKioskProperty(string name, out DateTime? timeStamp);
        /// <summary>
        /// setTimeStamp also stamps the change time that GetKioskProperty can return through its
        /// out parameter.
        /// </summary>
        bool UpdateKioskProperty(string key, string value, bool setTimeStamp = false);
        void UpdateKioskProperties(IDictionary<string, string> properties);
        void SetMapData(byte[] data);
        Enums.Collector GetKioskCollector();
        bool HasKey(string key);
        /// <summary>
        /// Raised after properties change, so handlers should read the new values again rather than
        /// rely on cached ones.
        /// </summary>
        event EventHandler KioskPropertiesUpdated;
        void UpdateKioskPropertyTimeStamp(KioskPropertyKeys prop);
        void UpdateKioskPropertyTimeStamp(string key);
        IDictionary<string, string> GetAllKioskProperties();
    }

    public interface IDBLanguageManager
    {
        void UpdateLanguages(List<ServicePageLangParam> languages);
        int GetLanguageId(string name);

        // Получение cловаря
        // <LanguageId, //Id языка
        //  <PageName,                      // Страница
        //          <LocalisationParamName, // Параметр локализации
        //                  Value>>>        // Локализованное значение 
        Dictionary<int, Dictionary<string, Dictionary<int, string>>> FillLanguageDictionary(int langId);
        int LanguagesCount { get; }
    }

    public interface IRestoreDatabasePassword
    {
        void RestoreDatabasePassword();
    }

    public interface IDBSettingsConfig
    {
        void AddToKioskConfigSettings(KioskConfigParameters parameter, string settingValue, int? userId = null);
        void AddToKioskConfigSettings(string settingName, string settingValue, int? userId = null);

        void MarkConfigSettingsAsSent(int id, DateTime time);

        List<ConnectionSettingsConfig> GetSettingsConfig { get; }
        string GetConfigValue(KioskConfigParameters parameter);
        string GetConfigValue(string parameterName);

        void DeleteConfigValue(KioskConfigParameters parameter);
        void DeleteConfigValue(string parameterName);
    }

    public interface IDBLogsManager
    {
        void DeleteLogsEntry(DateTime from);
    }

    /// <summary>
    /// Предоставляет доступ к методам добавление событий в таблицу KioskEvents,
    /// деавторизация пользователя и получение невыгруженных событий;
    /// Предоставляет доступ к таблице User.
    /// </summary>
    public interface IDBEventManager
    {
        void AddToEventLog(EventSource eventSource, EventCode eventCode, string binData = null);
        /// <summary>
        /// Safe variant, for use where a failure to write the event must not stop the caller.
        /// </summary>
        void AddToEventLogSafe(EventSource eventSource, EventCode eventCode, string binData);
        /// <summary>
        /// Writes on a background thread, so the event may not be in the table yet when this
        /// returns.
        /// </summary>
        void AddToEventLogOnBackground(EventSource eventSource, EventCode eventCode, string binData);
        List<EventLog> EventLogs { get; }
        /// <summary>
        /// The ids arrive as one string rather than a list, so the caller must build it in the
        /// format the implementation expects.
        /// </summary>
        void MarkEventLogsAsSent(string eventLogIds);
        /// <summary>
        /// Удаляет события
        /// </summary>
        /// <param name="eventLogId">ID записи для удаления;</param>
        void DeleteEventLogEntry(int eventLogId);
        /// <summary>
        /// Удаляет события 
        /// </summary>
        /// <param name="dateTime">Дата и время до которых необходимо удалить события</param>
        void DeleteEventLogEntry(DateTime dateTime);
        EventLog GetLastEvent(EventSource eventSource, EventCode? eventCode = null);

        /// <summary>
        /// Добавляет запись о событии в KioskEvents и сразу выгружает сообщение на сервер
        /// </summary>
        /// <param name="eventSource"></param>
        /// <param name="eventCode"></param>
        /// <param name="binData"></param>
        void AddToEventLogAndForceSend(EventSource eventSource, EventCode eventCode, string binData);
    }

    public interface IDBUserManager
    {
        /// <summary>
        /// Expects the MD5 hash of the password, never the plain password.
        /// </summary>
        User GetUser(string login, string passwordMD5);
        void UpdateUsers(List<User> users);
        int ServiceUsersCount { get; }
        /// <summary>
        /// Null means the answer is unknown, for example when userGroupId is null; it does not mean
        /// false.
        /// </summary>
        bool? IsOnlySurvey(int? userGroupId);
        void UpdateNeedTоSendEncashmentCheckToEmailByUserId(int userId, bool needTоSendEncashmentCheckToEmail);
    }

    /// <summary>
    /// Предоставляет доступ к таблице serversAddress
    /// </summary>
    public interface IDBServerAddressManager
    {
        long AddressesCount { get; }
        Address[] GetAddressesList(ServiceTypes type);
        void UpdateServerAddressState(Address address);
        void RefreshAddressesList(IList<Address> addresses);
    }

    public interface IDBMultimediaManager
    {
        List<Multimedia> GetMultimedias();
        /// <summary>
        /// Overloads differ only in the id type, so the kind of argument passed picks which one
        /// runs.
        /// </summary>
        Multimedia GetMultimedia(decimal id);
        Multimedia GetMultimedia(int id);
        void DeleteMultimedia();
        void DisableServicesWithBrokenMultimedia();
        Dictionary<int, Multimedia> GetMultimedias(int[] multIds);
        List<IMultimedia> MultimediasForService(int servId);
        /// <summary>
        /// Returns a count; services whose media is missing are marked as not intact.
        /// </summary>
        int UpdateServicesIntegrityByMultimedias(IEnumerable<Multimedia> multimedias);
        void UpdateMultimedia<T>(IEnumerable<T> multimedias) where T : IMultimedia;
        Multimedia GetMultimediaByPath(string path);
        int MultimediasCount { get; }
    }

    public interface IDBServiceManager
    {
        /// <summary>
        /// Null means the button has no parent, so it is a top-level button.
        /// </summary>
        int? ParentButtonId(int buttonId);

        ButtonInfo GetButtonInfo(int idButton); // Информация о группе услуг

        ButtonInfo ButtonInfoToShow(int servId); // Верхняя группа услуг, в которую входит услуга servId

        ButtonInfo GetTopButtonForButton(int buttonId); // Верхняя группа услуг, в которую входит группа buttonId

        /// <param name="buttonId"></param>
        /// <returns>list of ids where 0 index position(the first one) is main parent button id, 
        /// but -1 list is equal to button id</returns>
        IEnumerable<int> GetButtonIdsLevelsUp(int buttonId); // Верхняя группа услуг, в которую входит группа buttonId

        List<ButtonInfo> GetButtonInfos(int[] buttons);

        ServiceInfo ServiceByIdentity(string identityValue);

        /// <summary>
        /// Return service for identity
        /// </summary>
        /// <param name="bin">identity for find service</param>
        /// <param name="withoutPayMethod">if equal 0 then without filter
        /// if 1 (i.e. true) then filter by payMetod = 0(i.e. false)
        /// if 2 then filter by payMetod = 1(i.e. true)</param>
        /// <returns></returns>
        ServiceInfo ServiceByCardBIN(string bin, int withoutPayMethod = 0);

        /// <summary>
        /// Return service for identity
        /// </summary>
        /// <param name="cardNumber">identity for find service</param>
        /// <param name="withoutPayMethod">if equal 0 then without filter
        /// if 1 (i.e. true) then filter by payMetod = 0(i.e. false)
        /// if 2 then filter by payMetod = 1(i.e. true)</param>
        /// <returns></returns>
        ServiceInfo ServiceByCardNumberBIN(string cardNumber,
            int withoutPayMethod = 0);

        ServiceInfo GetUniversalPaymentService();
        ServiceInfo GetServiceForGroupButton(bool enablePayoutService,
            int payMethodId = 0);
        IEnumerable<ServiceInfo> GetServicesByPageParamName(List<string> paramNames,
            List<string> selectButtonIdIfServiceEntryPageIsNot = null, int payMethodId = 0,
            bool includePayoutService = false);

        IEnumerable<ServiceInfo> GetServicesForTopButtons(int payMethodId = 0,
            bool includePayoutService = false);

        bool HasServiceWithIdentity(string identity);

        // Выяснить, есть ли в терминале услуги хотябы один других платёжных методов    
        bool ContainsPaymentMethodsExcept(int paymentMethodId);

        ServiceInfo GetServiceInfo(int serviceId);

        List<ServiceInfo> GetBriefServiceInfoList(int buttonID, bool filterInvisible = true);

        List<ServiceInfo> GetBriefServicesList(IEnumerable<int> services);

        /// <summary>
        /// Возвращает список услуг для заданной группы услуг 
        /// </summary>
        /// <param name="buttonId"></param>
        /// <param name="withoutPayMethodId"></param>
        /// <param name="payMethodId"></param>
        /// <param name="includePayoutService"></param>
        /// <param name="enablePayoutService"></param>
        /// <returns></returns>
        List<ServiceInfo> GetServicesForButton(int buttonId, int payMethodId = 0, int withoutPayMethodId = 0,
            bool includePayoutService = false, bool enablePayoutService = false);

        // Return list of servicesGroups assigned in hierarchy
        List<ServicesGroup> Groups { get; }

        List<ServiceInfo> GetServiceForMainButton(IEnumerable<int> ServIds, int payMethodId = 0,
            bool enablePayoutService = false);

        // <id, serivces hash>
        Dictionary<int, string> ExistingServices { get; }

        int ServicesCount { get; }

        List<int> NotValidServicesList { get; }

        IDictionary<int, IServiceParameter[]> ServiceDataDictionary { get; }

        List<ServiceInfo> ServicesForSearch { get; }

        List<ServiceInfo> GetServicesForGroup(int groupid, int payMethodId = 0,
            int withoutPayMethodId = 0, bool includePayoutService = false,
            bool enablePayoutService = false);

        List<ServiceInfo> GetServiceInfoTop(int pageSize, int newServicesCount, Func<int, bool, bool> filter, int payMethodId = 0,
            int withoutPayMethodId = 0, bool includePayoutService = false,
            bool enablePayoutService = false);

        bool IsServiceActive(int serviceId);

        void UpdateButtonsInfo(ButtonInfo btnInfo);

        void UpdateServicesInfo(List<ServiceInfo> info);

        void UpdateServicesInfo(ServiceInfo serviceInfo, string serviceHash);

        bool IsOnlineValidated(int serviceId);

        void UpdateServiceIntegrity(int servId, bool integrity);
        void UpdateServicesIntegrity(bool integrity);

        void DeleteServiceInfoById(int serviceId);
        void ClearUnusedData();
        List<ServiceInfo> GetServicesForSearch(int payMethodId);
        List<ServicesGroup> GetServicesGroupsForService(int serviceId);
        void UpdateServicesGroupsForService(int servId, IEnumerable<ServicesGroup> servicesGroups);
        void UpdateServicesGroupsForService(int servId, IEnumerable<int> servicesGroupsIds);

        IEnumerable<int> GetServicesInTechnicalBrake();
        void UpdateServicesInTechnicalBrake(IEnumerable<ServiceTechnicalBreak> servicesTechnicalBreak);
    }

    /// <summary>
    /// Предоставляет для доступ к таблицам
    /// BillAcceptors, PaymentMethodTypes, KioskLocks
    /// </summary>
    public interface IDBKioskDeviceManager
    {

        /// <summary>
        /// Сверяет информацию об устройстве с таблицей KioskDevices в БД,
        /// если устройство там отсутствует – добавляет его.
        /// </summary>
        /// <param name="deviceType">тип устройства</param>
        /// <param name="deviceModel">модель устройства</param>
        /// <param name="deviceSerial">серийный номер устройства</param>
        /// <param name="deviceDescription">описание устройства</param>
        /// <returns>возвращает true,если устройство добавлено,
        /// и возвращает false, если устройство уже присутствовато в БД</returns>
        bool AddToKioskDevices(DeviceType deviceType, string deviceModel, 
            string deviceSerial, string deviceDescription, bool сheckLastNonEmptySerialNumber = false);

        /// <summary>
        /// usedDevType reports which device type the record ended up under; filterType narrows the
        /// search for an existing device to those types.
        /// </summary>
        bool AddToKioskDevices(DeviceType deviceType, string deviceModel,
            string deviceSerial, string deviceDescription, out int usedDevType, bool сheckLastNonEmptySerialNumber = false, params DeviceType[] filterType);

        KioskDevices KioskDevices { get; }

        void MarkKioskDeviceAsSent(int kioskDeviceId);

        KioskDevices GetKioskDevicesBySerial(int kioskDevId, string serial);

        void UpdateLastInteractionTime(int devType, string serial);

        /// <summary>
        /// Найти устройство по типу и задать этой записи поле timeremove - 
        /// Время удаления(время, когда фиксируется открытие кассеты).
        /// </summary>
        /// <param name="deviceType">Тип устройства</param>
        void SetTimeRemove(DeviceType deviceType);

        string GetLastSerial(DeviceType deviceType, bool getLastNonEmptyEerialNumber = false);
    }

    public interface IDBKioskLockManager
    {
        /// <summary>
        /// The type name KioskLosk is spelled as declared and must be used as it stands.
        /// </summary>
        IList<KioskLosk> NotClosedKioskLocks { get; }
        int CloseAllKioskLocks();
        void MarkKioskLockAsSent(long kioskLoskId);
        /// <summary>
        /// The id here is typed double while other lock methods use long, so a caller holding a
        /// long goes through a conversion.
        /// </summary>
        void MarkKioskLockNeedToClose(double kioskLoskId);
        void InsertKioskLock(long kioskLockId, int serviceId);
    }

    public interface IDBTerminalEvaluations
    {
        List<TerminalEvaluationConfig> GetCofigs();
        void UpdateEvaluationConfig(EvaluationConfig config);
        void UpdateEvaluationConfig(List<EvaluationConfig> configs);
        void UpdateTerminalEvaluationCounter(TerminalEvaluationConfig evaluationConfig);
        void ResetTerminalEvaluationCounter(TerminalEvaluationConfig evaluationConfig);
        void AddRating(int ratingType, string data, string clientData);
        List<TerminalEvaluation> GetRatingToSent();
        void MarkRatingAsSent(IEnumerable<int> ratingIds);
        void DeleteRating(DateTime dateTime);
    }

    public interface IDBTrafficManager
    {
        void UpdateTrafficByPeriod(DateTime period, Int64 value);
        int GetTrafficByPeriod(DateTime period);
        KioskTraffic GetTrafficToSend(DateTime period);
        void MarkTrafficAsSent(int kioskTrafficId);
        void DeleteTraffic(int kioskTrafficId);
        void DeleteTraffic(DateTime dateTime);
    }

    public interface IDBPaymentManager
    {
        Payment GetLastPayment();

        Payment GetPayment(long payId);
        Payment CashPaymentToSend(string[] failedPaymentsId);
        Payment CashPaymentToSend(long payId);

        Payment NcpToSend(string[] failedNcpsId);
        Payment NcpToSend(long payId);

        string GetPaymentCheck(long payId);

        /// <summary>
        /// Returns the transaction so the caller can add bills and close the payment in one unit;
        /// pass an existing transaction to join it.
        /// </summary>
        SQLiteTransaction OpenPayment(IClientService service,
            long? parentPayId = null, SQLiteTransaction transaction = null);

        void InsertPaymentParam(long payId, string paramName, string paramValue);

        /// <summary>
        /// All parameters but payId are optional; a null timeClose leaves the close time to the
        /// implementation.
        /// </summary>
        void ClosePayment(long payId, int? statusCodeId = null, string payDesc = null,
            DateTime? timeClose = null, SQLiteTransaction transaction = null, IClientService service = null);

        void ClosePayment(IClientService service, SQLiteTransaction transaction);
        void UpdatePaymentProps(IClientService service, SQLiteTransaction transaction = null);
        /// <summary>
        /// Overwrites the amounts instead of adding to them, so callers pass final totals; for
        /// example cash 100, pay 95 and commission 5.
        /// </summary>
        void ChangePayment(long payId, int? statusCodeId, decimal cashAmount, decimal payAmount, decimal commissionAmount);

        int NotSentPaymentsCount { get; }
        int AllNotSentPaymentsCount { get; }
        int CashPaymentCount { get; }

        void MarkPaymentAsSent(long payId);

        // Закрыть все незакрытые платежи
        int CloseAllPayments();

        // закрыть все незакрытые платежи, которые были открыты раньше чем(DateTime.Now - olderThen) время назад
        int CloseAllPaymentsOlderThen(TimeSpan olderThen);

        // Поставить id кассеты для всех платежей, которые не имеют этого id
        int BindAllNullCassettePaymentsToLastCassette(long cassId);

        /// <summary>
        /// Takes and returns the transaction so the bill insert can be chained with the other
        /// payment writes and committed together.
        /// </summary>
        SQLiteTransaction AddPaymentBill(SQLiteTransaction transaction, long payId, long? parentPayId, decimal denomination, decimal cashAmount,
            decimal payAmount, decimal commAmount, BillType billType,
            bool storedInPayout = false, int? unsuccessfulTries = null, bool fake = false);

        void CreatePaymentNotification(PaymentNotification notification);
        PaymentNotification NotificationToSend(string[] failedNotificationsId);
        void MarkPaymentNotificationAsSent(long payId);
        int NotSendPaymentNotificationCount { get; }

        IList<Payment> GetChildPayments(long parentPayId, bool withMainPayment = false);

        List<Payment> GetPaymentsWithBrokenOpenTime();
        void ChangePaymentTime(long payId, DateTime openTime, DateTime closeTime);
    }

    public interface IDBCassetteManager
    {
        // Возвращается cassettes.id - токен кассеты, на который будут ссылаться все
        // операции, выполняющиеся с этой кассетой
        long OpenCassette(int capacity, int kioskId);

        // Запечатать кассету
        long CloseCassette(int userId, DateTime dateTime, bool isPartialEncashment = false);

        /// <summary>
        /// A null includePayoutBills means no filter on payout bills; true or false selects them.
        /// </summary>
        List<BillsInfo> GetCassetteBillsInfo(long cassetteId, bool? includePayoutBills = null);
        List<BillsInfo> GetLastCassetteBillsInfo(long cassetteId, bool? includePayoutBills = null);
        List<BillsInfo> GetCassetteBillsInfoEx(long cassetteId, bool? includePayoutBills = null);

        long LastOpenCassetteId { get; }

        Cassette LastOpenCassette { get; }

        long LastCasetteId { get; }

        // Установленная в данный момент кассета. Информация читается из базы
        Cassette InstalledCassette { get; }

        // Возвращает кол-во установок кассет в промежуток времени с последнего
        // открытия кассеты по dt
        int InstalledCassetteCount { get; }

        // Снятая в данный момент кассета. Информация читается из базы
        Cassette RemovedCassette { get; }

        // Возвращает кол-во снятых кассет в промежуток времени с последнего
        // открытия кассеты по dt
        int RemovedCassetteCount { get; }

        // Снятая в данный момент кассета. Информация читается из базы
        Cassette LastRemovedCassette { get; }

        DateTime? GetCassetteRemovedTime(long cassetteId);

        DateTime? GetLastPartialEncashmentTime(long cassetteId);

        void MarkCassetteInstalledAsSent(long cassId);

        void MarkCassetteRemovedAsSent(long cassId);

        void DeleteCassette(long cassetteId);
        void DeleteSentCassettesForPeriod(DateTime dateTime);
        /// <summary>
        /// Same transaction pattern as payments: pass one in to combine the refill with other
        /// writes.
        /// </summary>
        SQLiteTransaction RefillCassette(long cassId,
            IEnumerable<PayoutBillInfo> bills, SQLiteTransaction transaction = null);

        CassetteRefill GetCassetteRefill(long cassetteId);

        /// <summary>
        /// Устанавливает параметры для частичной инкассации
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="dateTime"></param>
        void ToCarryOutPartialEncashment(int userId, DateTime dateTime);

        IList<BillMoveHistory> GetBillsMoveHistory();
        IList<BillMoveHistory> GetBillsMoveHistoryToSend();
        void MarkBillsMoveHistoryAsSend(IEnumerable<long> payoutBillsMoveHistoryIds);
    }


    public interface IDBPayoutManager
    {
        SQLiteTransaction OpenPayout(IClientService service, SQLiteTransaction transaction = null);
        Payout GetLastPayout();
        Payout GetPayout(long payoutId);
        Payout PayoutToSend(string[] failedPayoutsId);
        Payout PayoutToSend(long payId);        

        SQLiteTransaction AddPayoutBill(SQLiteTransaction transaction, long payoutId, decimal denomination, BillType billType);

        void MarkPayoutAsSent(long payoutId);

        int AllNotSentPayoutCount { get; }
        int NotSentPayoutsCount { get; }
        /// <summary>
        /// ncpId links the payout to a non-cash payment and may be null.
        /// </summary>
        void ChangePayout(long payoutId, int? statusCodeId, decimal payoutAmount, decimal dispensedAmount, int? ncpId);
        void SetOpenTime(long payoutId);
        void ClosePayout(long payoutId, int? statusCodeId = null, SQLiteTransaction transaction = null);
        int CloseAllPayouts();
        int CloseAllPayoutsOlderThen(TimeSpan olderThen);
        /// <summary>
        /// Returns false when no matching banknote was found to move.
        /// </summary>
        bool MarkBanknoteAsMovedToStacker(decimal denomination, BillType billType = BillType.PaymentAcceptorCashbox);
        void MovePayoutBanknotesToNewCassette(long lastClosedCassId);
        void MarkLastBanknoteAsStoredInPayout();
        /// <summary>
        /// The spelling of the method name is part of the contract.
        /// </summary>
        void AddPayoutPproperties(long payoutId, Dictionary<string, string> paramDict,
            SQLiteTransaction transaction = null);
        /// <summary>
        /// count is the number of notes of one denomination moved together, for example 3 notes of
        /// 100.
        /// </summary>
        void AddBillToMoveHistory(decimal denom, int count, BillMoveType billMoveType = BillMoveType.Moved);
    }

    public interface IDBSurveyManager
    {
        int SurveyQuestionCount { get; }
        /// <summary>
        /// Null userGroupProfileId means the questions are not limited to one user group.
        /// </summary>
        IEnumerable<SurveyQuestion> GetSurveyQuestions(int? userGroupProfileId);
        SurveyQuestion GetAnswersForSurveyQuestion(SurveyQuestion question);

        List<SurveyVoteData> SurveyVotes { get; }
        int GetQuestionNumber(string guid);
        void MarkSurveyVotesAsSend(List<SurveyVoteData> surveyVoteDatas);
        SurveyQuestion RandomSurveyQuestion(string surveyGuid, int? userGroupProfileId);
        int GetQuestionsCount(int? userGroup);
        SurveyQuestion GetSurveyQuestion(int questionID);
        int ClearSurveyQuestions();
        int ClearSurveyProfiles();
        void UpdateSurveyProfile(IEnumerable<SurveyProfiles> surveyProfilequestions, IEnumerable<SurveyQuestion> questions,
            IEnumerable<SurveyProfileQuestion> surveyProfileQuestions);
        void SaveSurveyVote(SurveyVoteData answer);

        int RemoveSurveyVotes(DateTime last);
    }

    #region PaymentMethods
    public interface IDBPaymentMethodManager
    {
        int UpdatePaymentMethodTypes(IList<PaymentMethodType> paymentMethodTypes);
        IList<PaymentMethodType> GetPaymentMethodTypes();
        void UpdatePosPaymentMethodId(int posPaymentMethodId);

        int PaymentMethodsCount { get; }
    }
    #endregion

    public interface IDBDetailsManager
    {
        List<string> BlackListOfPaymentDetailsDefault { get; }

        void UpadateDetailsDictionary(IEnumerable<PaymentDetailsDictionaryInfo> displayDetails);

        PaymentDetailsDictionaryInfo GetUidForDetailsKey(string key);

        IEnumerable<string> GetBlacklistDetailsKeys();

        void UpdateBlacklistDetailsKeys(IEnumerable<string> keys);
    }

    public interface IDBToDos
    {
        List<ToDoItem> GetKioskToDos();
        List<ShortKioskToDoItem> GetToDosToSend();
        void UpsertKioskToDo(KioskToDoItem toDo);
        void UpdateKioskToDo(ToDoItem toDo);
        List<long> GetActiveKioskToDoIds();
        void MarkKioskToDoAsSent(long toDoId);
        void DeleteToDos(DateTime dateTime);
    }

    public interface IDBRequestCacheManager
    {
        void ClearCachedRequests();
        /// <summary>
        /// Returns the stored answer for the same request, if any, so a repeated validation can
        /// skip the server.
        /// </summary>
        OutValidateArgs GetCachedRequest(InValidateArgs validateArgs);
        void SaveCachedRequest(InValidateArgs inValidateArgs, OutValidateArgs outValidateArgs);
    }

    /// <summary>
    /// Предоставляет доступ к таблице DispenserProducts
    /// </summary>
    public interface IDBDispenserManager
    {
        void UpdateDispenserCell(int cell, int productId);
        /// <summary>
        /// Null is returned when the product cannot be added.
        /// </summary>
        int? AddProduct(int value);
        DispenserProduct GetCellProduct(int cell);
        void DecreaseProductValue(int productId);
    }

    public interface IDBUiResourcesManager
    {
        IEnumerable<UiResource> GetOverrideResources();
        void UpdateOverrideResources(IEnumerable<UiResource> overrideResources);
        void ClearOverrideResources();
    }

    public interface IDbAdManager
    {
        /// <summary>
        /// Список активных баннеров (с пометкой об активности didplayadvertisement = true)
        /// </summary>
        List<TerminalAd> Ads { get; }

        void UpdateAds(IList<TerminalAd> banners);
        event EventHandler UpdatedAds;

        /// <summary>
        /// Each display lowers the remaining count of an ad by one.
        /// </summary>
        void DecrementDisplayAmountOfAd(int adId);
        void DeactivateAllAds();
    }
}
