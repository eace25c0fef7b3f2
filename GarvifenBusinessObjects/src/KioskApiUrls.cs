/*
 * Collects relative REST paths as compile-time string constants, grouped by the segment after
 * /Kiosk or /kiosk: Payment, Event, Command, Setting, Update, client and a few smaller groups.
 * Each path starts with a version segment such as v1.0, v1.1 or v2.0, and many have a companion
 * constant whose name ends in Zip. Every value begins with a slash, so resolving it with new
 * Uri(base, path) replaces any path part of the base. Because they are const, their values are
 * copied into every assembly that uses them, so changing a path means rebuilding those callers
 * too.
 */
namespace Garvifen.BusinessObjects
{
    public class KioskApiUrls
    {
        /// <summary>
        /// Plain and Zip variants share a base path here, and the Zip one appends a /Zip segment;
        /// most pairs below follow this, with the exceptions noted.
        /// </summary>
        public const string Validate                      = "/v1.0/Kiosk/Payment/Validate";
        public const string ValidateZip                   = "/v1.0/Kiosk/Payment/Validate/Zip";

        /// <summary>
        /// The first two paths here have no Zip companion, while SendPaymentNotification is paired
        /// with SendPaymentNotificationZip.
        /// </summary>
        public const string ServicesForTerminalPayment    = "/v1.0/Kiosk/Payment/ServicesForTerminalPayment";
        public const string ServiceParameters             = "/v1.0/Kiosk/Payment/ServiceParameters";
        public const string SendPaymentNotification       = "/v1.0/Kiosk/Payment/SendPaymentNotification";
        public const string SendPaymentNotificationZip    = "/v1.0/Kiosk/Payment/SendPaymentNotification/Zip";

        /// <summary>
        /// Batch exists in two versions: PaymentBatch and PaymentBatchZip use v1.0, while
        /// PaymentBatchV2 uses v2.0 and has no Zip form.
        /// </summary>
        public const string PaymentBatch                  = "/v1.0/Kiosk/Payment/Batch";
        public const string PaymentBatchV2                = "/v2.0/Kiosk/Payment/Batch";
        public const string PaymentBatchZip               = "/v1.0/Kiosk/Payment/Batch/Zip";

        /// <summary>
        /// Info paths mix versions: PaymentInfo and the lookups by NcpId or phone use v1.0, while
        /// GetPaymentsInfoZip uses v2.0 and ends in GetAllZip rather than /Zip.
        /// </summary>
        public const string PaymentInfo                   = "/v1.0/Kiosk/Payment/Info";
        public const string GetPaymentsInfoZip            = "/v2.0/Kiosk/Payment/Info/GetAllZip";
        public const string GetPaymentsByNcpId            = "/v1.0/Kiosk/Payment/Info/GetPaymentsByNcpId";
        public const string ClientByPhone                 = "/v1.0/Kiosk/Payment/Info/ClientByPhone";
        /// <summary>
        /// Both receipt paths use v2.0 under Payment/Receipt and have no Zip form.
        /// </summary>
        public const string GetPaymentReceipts            = "/v2.0/Kiosk/Payment/Receipt";
        public const string GetPaymentReceiptsByNcpId     = "/v2.0/Kiosk/Payment/Receipt/ReceiptByNcpId";

        /// <summary>
        /// Each of the four Ncp steps has a plain path and a /Zip path under Payment/Ncp; the
        /// constant named CheckNcpStatusNcp points at CheckNcp.
        /// </summary>
        public const string ValidateNcp                   = "/v1.0/Kiosk/Payment/Ncp/ValidateNcp";
        public const string ValidateNcpZip                = "/v1.0/Kiosk/Payment/Ncp/ValidateNcp/Zip";
        public const string StartNcp                      = "/v1.0/Kiosk/Payment/Ncp/StartNcp";
        public const string StartNcpZip                   = "/v1.0/Kiosk/Payment/Ncp/StartNcp/Zip";
        public const string ConfirmNcp                    = "/v1.0/Kiosk/Payment/Ncp/ConfirmNcp";
        public const string ConfirmNcpZip                 = "/v1.0/Kiosk/Payment/Ncp/ConfirmNcp/Zip";
        public const string CheckNcpStatusNcp             = "/v1.0/Kiosk/Payment/Ncp/CheckNcp";
        public const string CheckNcpStatusNcpZip          = "/v1.0/Kiosk/Payment/Ncp/CheckNcp/Zip";

        /// <summary>
        /// These two Payment paths have no Zip form.
        /// </summary>
        public const string EncashmentCheck               = "/v1.0/Kiosk/Payment/EncashmentCheck";
        public const string DisableCurrentСertificate     = "/v1.0/Kiosk/Payment/DisableCurrentСertificate";


        /// <summary>
        /// Delivery pairs a plain and a /Zip path at v1.0.
        /// </summary>
        public const string DeliveryPayment               = "/v1.0/Kiosk/Payment/Delivery";
        public const string DeliveryPaymentZip            = "/v1.0/Kiosk/Payment/Delivery/Zip";

        /// <summary>
        /// Cassette paths mix versions: Close and its Zip use v2.0, Open and its Zip use v1.0, so
        /// one pair's version says nothing about the other's.
        /// </summary>
        public const string CloseCassette                 = "/v2.0/Kiosk/Payment/Cassette/Close";
        public const string OpenCassette                  = "/v1.0/Kiosk/Payment/Cassette/Open";
        public const string CloseCassetteZip              = "/v2.0/Kiosk/Payment/Cassette/Close/Zip";
        public const string OpenCassetteZip               = "/v1.0/Kiosk/Payment/Cassette/Open/Zip";

        /// <summary>
        /// Bank is both a path of its own and the prefix of the Bank lookups; GetPaymentTemplate
        /// uses v2.0, the others v1.0.
        /// </summary>
        public const string Bank                          = "/v1.0/Kiosk/Payment/Bank";
        public const string GetPaymentTemplate            = "/v2.0/Kiosk/Payment/Bank/GetPaymentTemplate";
        public const string GetPayerInfoByPhoneNumber     = "/v1.0/Kiosk/Payment/Bank/GetPayerInfoByPhoneNumber";
        /// <summary>
        /// Kiosk is the only path under the Info segment.
        /// </summary>
        public const string Kiosk                         = "/v1.0/Kiosk/Info/Kiosk";

        /// <summary>
        /// In this Event group each name ending in Zip maps to a path ending in /Zip.
        /// </summary>
        public const string KioskDevicesChanged           = "/v1.0/Kiosk/Event/KioskDevicesChanged";
        public const string KioskDevicesChangedZip        = "/v1.0/Kiosk/Event/KioskDevicesChanged/Zip";
        public const string NewEventLogEntry              = "/v1.0/Kiosk/Event/NewEventLogEntry";
        public const string NewEventLogEntryZip           = "/v1.0/Kiosk/Event/NewEventLogEntry/Zip";
        /// <summary>
        /// NewEventLogZip has no plain counterpart, unlike NewEventLogEntry just above it.
        /// </summary>
        public const string NewEventLogZip                = "/v1.0/Kiosk/Event/NewEventLog/Zip";
        public const string NewKioskTraffic               = "/v1.0/Kiosk/Event/NewKioskTraffic";
        public const string NewKioskTrafficZip            = "/v1.0/Kiosk/Event/NewKioskTraffic/Zip";
        public const string NewTerminalStatistics         = "/v1.0/Kiosk/Event/NewTerminalStatistics";
        public const string NewTerminalStatisticsZip      = "/v1.0/Kiosk/Event/NewTerminalStatistics/Zip";
        public const string NotClosedKioskLocks           = "/v1.0/Kiosk/Event/NotClosedKioskLocks";
        public const string NotClosedKioskLocksZip        = "/v1.0/Kiosk/Event/NotClosedKioskLocks/Zip";
        public const string SaveConfigConnectionHistory   = "/v1.0/Kiosk/Event/SaveConfigConnectionHistory";
        /// <summary>
        /// Leads is an Event path with no Zip form, placed between SaveConfigConnectionHistory and
        /// its Zip companion.
        /// </summary>
        public const string Leads                         = "/v1.0/Kiosk/Event/Leads";
        public const string SaveConfigConnectionHistoryZip= "/v1.0/Kiosk/Event/SaveConfigConnectionHistory/Zip";

        public const string SaveVotingStatistic           = "/v1.0/Kiosk/Event/SaveVotingStatistic";
        public const string SaveVotingStatisticZip        = "/v1.0/Kiosk/Event/SaveVotingStatistic/Zip";

        /// <summary>
        /// Certificate commands mostly use v2.0; GenerateNewSignedCertificate and its Zip form use
        /// v1.0.
        /// </summary>
        public const string GenerateCertificate           = "/v2.0/Kiosk/Command/GenerateCertificate";
        public const string GenerateCertificateZip        = "/v2.0/Kiosk/Command/GenerateCertificate/Zip";
        public const string GenerateNewCertificate        = "/v2.0/Kiosk/Command/GenerateNewCertificate";
        public const string GenerateNewCertificateZip     = "/v2.0/Kiosk/Command/GenerateNewCertificate/Zip";
        /// <summary>
        /// This path does not end in /Zip: it appends NewKioskZip to GenerateCertificate, so it
        /// cannot be built by adding /Zip to GenerateCertificate.
        /// </summary>
        public const string GenerateCertificateForNewKioskZip = "/v2.0/Kiosk/Command/GenerateCertificate/NewKioskZip";
        public const string GenerateNewSignedCertificate  = "/v1.0/Kiosk/Command/GenerateNewSignedCertificate";
        public const string GenerateNewSignedCertificateZip = "/v1.0/Kiosk/Command/GenerateNewSignedCertificate/Zip";


        /// <summary>
        /// The two Setting paths, SmtpClient and User, have no Zip forms.
        /// </summary>
        public const string SmtpClient                    = "/v1.0/Kiosk/Setting/SmtpClient";
        public const string User                          = "/v1.0/Kiosk/Setting/User";

        /// <summary>
        /// Update paths from here are v1.0 except the DoPlannedConnect pair, which uses v2.0.
        /// </summary>
        public const string AddressTable                  = "/v1.0/Kiosk/Update/AddressTable";
        public const string Ad                            = "/v1.0/Kiosk/Update/Ad";
        public const string BillAcceptInfos               = "/v1.0/Kiosk/Update/BillAcceptInfos";
        public const string ButtonsInfo                   = "/v1.0/Kiosk/Update/ButtonsInfo";
        public const string ButtonInfoZip                 = "/v1.0/Kiosk/Update//ButtonsInfo/GetButtonInfo/Zip";
        /// <summary>
        /// ButtonsHashesZip has no plain counterpart and sits under ButtonsInfo/GetButtonsHashes.
        /// </summary>
        public const string ButtonsHashesZip              = "/v1.0/Kiosk/Update/ButtonsInfo/GetButtonsHashes/Zip";
        public const string ButtonsType                   = "/v1.0/Kiosk/Update/ButtonsType";
        /// <summary>
        /// Command, CommandsCount and CommandStatus share the Command prefix; only CommandStatus
        /// has a Zip form, and SendSoftwareUpdateProgress further down extends the CommandStatus
        /// path.
        /// </summary>
        public const string Command                       = "/v1.0/Kiosk/Update/Command";
        public const string CommandsCount                 = "/v1.0/Kiosk/Update/CommandsCount";
        public const string CommandStatus                 = "/v1.0/Kiosk/Update/CommandStatus";
        public const string CommandStatusZip              = "/v1.0/Kiosk/Update/CommandStatus/Zip";
        public const string GetCurrencyRates              = "/v1.0/Kiosk/Update/GetCurrencyRates";

        /// <summary>
        /// DoPlannedConnect is the only Update pair at v2.0.
        /// </summary>
        public const string DoPlannedConnect              = "/v2.0/Kiosk/Update/DoPlannedConnect";
        public const string DoPlannedConnectZip           = "/v2.0/Kiosk/Update/DoPlannedConnect/Zip";

        /// <summary>
        /// KioskInfoList is also the prefix of the two VirtualTokensBinsList paths.
        /// </summary>
        public const string KioskInfo                     = "/v1.0/Kiosk/Update/KioskInfo";
        public const string KioskInfoList                 = "/v1.0/Kiosk/Update/KioskInfoList";
        public const string GetVirtualTokensBinsListResponse = "/v1.0/Kiosk/Update/KioskInfoList/VirtualTokensBinsList";
        /// <summary>
        /// This Zip form appends Zip to the last segment with no slash, as do KioskMapZip,
        /// LanguagesBatchZip, LanguagesZip, ServicesInfoHashZip and ServicesInfoItemZip.
        /// </summary>
        public const string GetVirtualTokensBinsListResponseZip = "/v1.0/Kiosk/Update/KioskInfoList/VirtualTokensBinsListZip";
        public const string KioskListForSite              = "/v1.0/Kiosk/Update/KioskListForSite";
        public const string KioskMapZip                   = "/v1.0/Kiosk/Update/KioskMapZip";
        public const string LanguagesBatchZip             = "/v1.0/Kiosk/Update/LanguagesBatchZip";

        /// <summary>
        /// Languages and LanguagesZip differ only by a Zip suffix on the final segment.
        /// </summary>
        public const string Languages                     = "/v1.0/Kiosk/Update/Languages";
        public const string LanguagesZip                  = "/v1.0/Kiosk/Update/LanguagesZip";

        public const string News                          = "/v1.0/Kiosk/Update/News";
        public const string PlayList                      = "/v1.0/Kiosk/Update/PlayList";
        public const string ServicesInfo                  = "/v1.0/Kiosk/Update/ServicesInfo";
        public const string ServicesInfoHash              = "/v1.0/Kiosk/Update/ServicesInfoHash";
        public const string ServicesInfoHashZip           = "/v1.0/Kiosk/Update/ServicesInfoHashZip";
        /// <summary>
        /// This path uses ServicesInfoHashZip as a prefix and ends in ServicesInfoHashByServices,
        /// not in Zip.
        /// </summary>
        public const string ServicesInfoHashByServicesZip = "/v1.0/Kiosk/Update/ServicesInfoHashZip/ServicesInfoHashByServices";
        public const string ServicesInfoItem              = "/v1.0/Kiosk/Update/ServicesInfoItem";
        public const string ServicesInfoItemZip           = "/v1.0/Kiosk/Update/ServicesInfoItemZip";
        public const string StatisticsTypes               = "/v1.0/Kiosk/Update/StatisticsTypes";
        public const string SurveyProfile                 = "/v1.0/Kiosk/Update/SurveyProfile";
        public const string SurveyProfileQuestions        = "/v1.0/Kiosk/Update/SurveyProfileQuestions";
        public const string SurveyQuestions               = "/v1.0/Kiosk/Update/SurveyQuestions";
        public const string SynchronizeTime               = "/v1.0/Kiosk/Update/SynchronizeTime";

        /// <summary>
        /// UpdateCell and UpdateSoftwareVersion each pair a plain path with a /Zip path.
        /// </summary>
        public const string UpdateCell                    = "/v1.0/Kiosk/Update/UpdateCell";
        public const string UpdateCellZip                 = "/v1.0/Kiosk/Update/UpdateCell/Zip";
        public const string UpdateSoftwareVersion         = "/v1.0/Kiosk/Update/UpdateSoftwareVersion";
        public const string UpdateSoftwareVersionZip      = "/v1.0/Kiosk/Update/UpdateSoftwareVersion/Zip";
        public const string Weather                       = "/v1.0/Kiosk/Update/Weather";
        /// <summary>
        /// Ping sits under Update with no Zip form.
        /// </summary>
        public const string Ping                          = "/v1.0/Kiosk/Update/Ping";

        /// <summary>
        /// Client paths are written in lower case, kiosk/client, unlike the Kiosk paths above, and
        /// the constants keep that casing as written.
        /// </summary>
        public const string ClientRegister                = "/v1.0/kiosk/client/register";
        public const string ClientRegisterFinish          = "/v1.0/kiosk/client/registerfinish";
        public const string ClientLogin                   = "/v1.0/kiosk/client/login";
        public const string ClientForgotPassword          = "/v1.0/kiosk/client/forgotpassword";
        public const string ClientForgotPasswordFinish    = "/v1.0/kiosk/client/forgotpasswordfinish";
        public const string Client                        = "/v1.0/kiosk/client";
        public const string ClientChangePassword          = "/v1.0/kiosk/client/changepassword";
        /// <summary>
        /// ClientPaidPayments is also the prefix of the koshik path, which in turn is the prefix of
        /// koshik/codes.
        /// </summary>
        public const string ClientPaidPayments            = "/v1.0/kiosk/client/payment";
        public const string ClientPaidPaymentsKoshik      = "/v1.0/kiosk/client/payment/koshik";
        public const string ClientPaymentsKoshik          = "/v1.0/kiosk/client/payment/koshik/codes";

        /// <summary>
        /// Get, update and delete share the payment/template prefix, as does the all path below.
        /// </summary>
        public const string ClientPaymentTemplate         = "/v1.0/kiosk/client/payment/template";
        public const string UpdateClientPaymentTemplate   = "/v1.0/kiosk/client/payment/template/update";
        public const string DeleteClientPaymentTemplate   = "/v1.0/kiosk/client/payment/template/delete";

        public const string ClientPaymentTemplates        = "/v1.0/kiosk/client/payment/template/all";
        /// <summary>
        /// ClientPaymentStatus is the only path in this class with version v1.1.
        /// </summary>
        public const string ClientPaymentStatus           = "/v1.1/kiosk/client/payment/status";
        /// <summary>
        /// ClientPaymentSaveAsTemplate maps to payment/save, not to a path under payment/template.
        /// </summary>
        public const string ClientPaymentSaveAsTemplate   = "/v1.0/kiosk/client/payment/save";


        /// <summary>
        /// SaveLogs uses lower-case kiosk/update, unlike the Kiosk/Update paths above.
        /// </summary>
        public const string SaveLogs                     = "/v1.0/kiosk/update/logs/save";

        /// <summary>
        /// The four Verification paths sit under Payment/Verification, and none has a Zip form.
        /// </summary>
        public const string ServiceVerification = "/v1.0/Kiosk/Payment/Verification/Services";
        public const string VerificationFieldsToFill = "/v1.0/Kiosk/Payment/Verification/FieldsToFill";
        public const string VerificationLiveFields = "/v1.0/Kiosk/Payment/Verification/LiveFields";
        public const string VerificationValidateFields = "/v1.0/Kiosk/Payment/Verification/ValidateFields";

        /// <summary>
        /// PaymentMethodTypes nests Types under Update/PaymentMethods.
        /// </summary>
        public const string PaymentMethodTypes = "/v1.0/Kiosk/Update/PaymentMethods/Types";
        public const string Multimedia = "/v1.0/Kiosk/Update/Multimedia";

        /// <summary>
        /// Получение дополнительных полей для статистики
        /// </summary>
        public const string PaymentDetailsDictionary = "/v1.0/Kiosk/Update/PaymentDetailsDictionary";

        /// <summary>
        /// Получение черного списка дополнительных полей
        /// </summary>
        public const string BlacklistPaymentDetailsDictionary = "/v1.0/Kiosk/Update/PaymentDetailsDictionary/Blacklist";
        /// <summary>
        /// Обновление UiResources
        /// </summary>
        public const string UiResources = "/v1.0/Kiosk/Update/UpdateUiResources";

        /// <summary>
        /// Extends the CommandStatus path with a SoftwareUpdateProgress segment.
        /// </summary>
        public const string SendSoftwareUpdateProgress     = "/v1.0/Kiosk/Update/CommandStatus/SoftwareUpdateProgress";

        /// <summary>
        /// Another lookup under Payment/Bank at v1.0.
        /// </summary>
        public const string GetCardNumberFromToken = "/v1.0/Kiosk/Payment/Bank/GetCardNumberFromToken";

        /// <summary>
        /// This path and the Check paths below all share the Messages/MessagePoll prefix.
        /// </summary>
        public const string GetClientConfirmationMessage = "/v1.0/Kiosk/Messages/MessagePoll/GetClientConfirmationMessage";

        /// <summary>
        /// Подтверждение введенного клиентом номера
        /// </summary>
        public const string PhoneNumberVerification = "/v1.0/Kiosk/ClientVerification/PhoneNumberVerification";

        /// <summary>
        /// Подтверждение введенного клиентом номера (zip)
        /// </summary>
        public const string PhoneNumberVerificationZip = "/v1.0/Kiosk/ClientVerification/PhoneNumberVerification/Zip";
        /// <summary>
        /// Отметка о том, что отправляемый номер у кого-то использован
        /// </summary>
        public const string UpdateUsedCns = "/v1.0/Kiosk/ClientVerification/PhoneNumberVerification/UpdateUsedCns";

        /// <summary>
        /// The four push-response paths differ only in their last segment.
        /// </summary>
        public const string CheckMonoPushResponse = "/v1.0/Kiosk/Messages/MessagePoll/CheckMonoPushResponse";
        public const string CheckABankPushResponse = "/v1.0/Kiosk/Messages/MessagePoll/CheckABankPushResponse";
        public const string CheckBankVostokPushResponse = "/v1.0/Kiosk/Messages/MessagePoll/CheckBankVostokPushResponse";
        public const string CheckBankPushResponse = "/v1.0/Kiosk/Messages/MessagePoll/CheckBankPushResponse";

        /// <summary>
        /// проверяем статус полного платежа по QR Код
        /// </summary>
        public const string CheckQrConfirmCashoutResponse = "/v1.0/Kiosk/Messages/MessagePoll/CheckQrConfirmCashoutResponse";

        /// <summary>
        /// проверяем статус Telegram
        /// </summary>
        public const string CheckTelegramIdentifcation = "/v1.0/Kiosk/Messages/MessagePoll/CheckTelegramIdentifcation";

        /// <summary>
        /// Отправляет статистику по услугам.
        /// </summary>
        public const string SendServiceStatisticZip = "/v1.0/Kiosk/Event/ServiceStatistic/Zip";

        /// <summary>
        /// Отправляет конфиг файл.
        /// </summary>
        public const string SendKioskConfig = "/v1.0/Kiosk/Update/KioskConfig/SendKioskConfig";

        /// <summary>
        /// SendPaymentSignKeyZip is a Command path ending in /Zip with no plain form.
        /// </summary>
        public const string SendPaymentSignKeyZip = "/v1.0/Kiosk/Command/PaymentSignKey/Zip";

        /// <summary>
        /// FirewallRules nests GetFirewallRules under Update/Firewall.
        /// </summary>
        public const string FirewallRules = "/v1.0/Kiosk/Update/Firewall/GetFirewallRules";

        /// <summary>
        /// The name lacks Zip but the path ends in /Zip, so a constant's name does not always show
        /// whether its path is a Zip one.
        /// </summary>
        public const string SendKioskCommand = "/v1.0/Kiosk/Update/SendKioskCommand/Zip";

        /// <summary>
        /// The Payout pair has a plain and a /Zip form under Payout/PayoutDelivery.
        /// </summary>
        public const string DeliveryPayout          = "/v1.0/Kiosk/Payout/PayoutDelivery";
        public const string DeliveryPayoutZip       = "/v1.0/Kiosk/Payout/PayoutDelivery/Zip";

        /// <summary>
        /// Both evaluation paths share the Update/TerminalEvaluation prefix.
        /// </summary>
        public const string GetEvaluationConfig     = "/v1.0/Kiosk/Update/TerminalEvaluation/GetEvaluationConfig";
        public const string SendTerminalEvaluation  = "/v1.0/Kiosk/Update/TerminalEvaluation/SendTerminalEvaluation";
        public const string SendReturnBillToHistory = "/v1.0/Kiosk/Update/SendReturnBillToHistory";
        /// <summary>
        /// The two KioskToDo paths have no Zip forms.
        /// </summary>
        public const string SendToDos               = "/v1.0/Kiosk/KioskToDo/SendToDos";
        public const string GetKioskToDoItems       = "/v1.0/Kiosk/KioskToDo/GetKioskToDoItems";
        /// <summary>
        /// The constant name says Send while the path's last segment is UpdateBillMoveHistory, so
        /// search by path text will not find this name.
        /// </summary>
        public const string SendBillMoveHistory     = "/v1.0/Kiosk/Bills/BillHitory/UpdateBillMoveHistory";


        /// <summary>
        /// GetProzoraImageInfo and GetProzoraImagesHashInfo share Images/ProzoraImage and differ
        /// only in the last segment.
        /// </summary>
        public const string GetProzoraImageInfo = "/v1.0/Kiosk/Images/ProzoraImage/ProzoraEmittersImages";

        /// <summary>
        /// Получить хеш рекламного контента (анимации).
        /// </summary>
        public const string GetProzoraImagesHashInfo = "/v1.0/Kiosk/Images/ProzoraImage/ProzoraEmittersList";

        /// <summary>
        /// Возврат платежа
        /// </summary>
        public const string RefundPayment = "/v1.0/Kiosk/Payment/Refund/RefundPayment";

        /// <summary>
        /// Подтверждение возврата платежа
        /// </summary>
        public const string RefundPaymentSmsConfirm = "/v1.0/Kiosk/Payment/Refund/RefundPaymentSmsConfirm";
    }
}
