using System;
using System.Collections.Generic;

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Public consts are copied into every calling assembly at compile time, so changing a value
    /// here only takes effect after those assemblies are rebuilt.
    /// </summary>
    public class ValidationDataKey
    {
        public const string GiocData = "gioc_xml";

        // Returned by implementations of IPayServicesValidator.Validate()
        [Obsolete("Delete after Dispatcher 3.3.4.30 and higher (08.07.2019)")]
        public const string OldCounterValue = "old_counter_value";

        /// <summary>
        /// Obsolete keys still compile, but each use raises a compiler warning.
        /// </summary>
        [Obsolete("Delete after Dispatcher 3.3.4.30 and higher (08.07.2019)")]
        public const string FamilnyjOldCounterValue = "familnyj_old_counter_value";

        // Returned by implementations of IPayServicesValidator.Validate()
        [Obsolete("Delete after Dispatcher 3.3.4.30 and higher (08.07.2019)")]
        public const string NewCounterValue = "new_counter_value";

        [Obsolete("Delete after Dispatcher 3.3.4.30 and higher (08.07.2019)")]
        public const string FamilnyjNewCounterValue = "familnyj_new_counter_value";

        // Returned by implementations of IPayServicesValidator.Validate()
        public const string CountersList = "counters_list";
        // Returned by implementations of IPayServicesValidator.Validate()
        public const string Orders = "orders";
        [Obsolete("Required for version of Dispatcher not greater than 3.3.4.2")]
        public const string OrdersOld = "products";
        public const string OrdersProducts = "orders_products";

        // Messages to be shown by Dispatcher
        // Returned by implementations of IPayServicesValidator.Validate()
        public const string FamilnyjMessage = "familnyj_message";

        // Suggested payment amount specified by Familnyj
        // Returned by implementations of IPayServicesValidator.Validate()
        public const string FamilnyjPaymentAmount = "familnyj_payment_amount";

        // Returned by implementations of PayServices.Validate() to define the way to display data on Pl/src validation output
        public const string DisplayDataOverride = "display_data_override";

        // Max permissible balance replenishment for client
        public const string ClientPayMaxBalance = "client_pay_max_balance";

        // Maximum amount which the client may pay for service. Overrides <pay_max> set in services.xml
        // Returned by implementations of IPayServicesValidator.Validate() as output parameter
        // Overridden in payment scheme by <r> element in path /rs/r/r[@name=$field_to_override]
        public const string PayMaxOverride = "pay_max_override";

        // Determines Максимальную сумму, которая может быть оплачена за услугу на одну операцию для полного доступа к оборудованию
        public const string GatewayPayMaxOverride = "gateway_pay_max_override";

        //Минимальная сумма, которая может быть оплачена за услугу. Переопределяет <pay_min> установленную в services.xml
        public const string PayMinOverride = "pay_min_override";

        //Максимальный лимит на неидентифицированные платежи клиентом
        public const string ClientMaxNonIdentifiedSum = "client_non_identified_pay_max_balance";

        // Returned by implementations of IPayServicesValidator.Validate() as output parameter
        // Overridden in payment scheme by <r> element in path /rs/r/r[@name='serv_id_override']
        public const string ServiceIdOverride = "serv_id_override";

        // Key indicates whether service_id was overriden or not
        public const string ServiceIdOverrideUsed = "serv_id_override_used";

        // Определяет какие данные должны выводиться на заправшиваемом при печати слипе
        public const string PrintData = "print_data";

        #region [gioc]
        // Определяет начало для GIOC (gioc_xml) метода в Web API  
        public const string GiocDate = "gioc_date";
        // Key for workaround of GIOC (gioc_xml)
        public const string GiocService = "gioc_service";
        #endregion

        // Determines account information which is displayed to user before payment
        public const string DisplayData = "_display_data_";

        // Выводимое на экран сообщение. Возвращается методом IPayServicesIdentification.ValidateIdentifyXml()
        public const string ValidateMessage = "validate_message";

        // Указывает на то, что платёж нуждается в верификации, для этого необходимо выполнить запрос к сервису верификации, передавая в качестве параметра geocord или идентификатор клиента.
        // Переопределяется в платежной схеме <verification_required> в recipient-list.xml 
        public const string VerificationRequired = "verification_required";

        // Переопределяется в платежной схеме <verification_id> в recipient-list.xml
        // Значение параметра ключа VerificationProcessId может возвращать сервис.
        // Нужно для того, чтобы сервис верификации опредлелил тип верификации "CODINF"(Прочитать код в квитанции).
        public const string VerificationProcessId = "verification_id";

        //verification_id_first
        public const string VerificationProcessIdFirst = "verification_id_first";

        // Переопределенное значение флага VerificationRequired при выводе верификации
        public const string VerificationRequiredUsed = "verification_required_used";

        /// <summary>
        /// Unlike most keys, this value is all lowercase with no underscore between the words;
        /// lookups must use it exactly as written.
        /// </summary>
        public const string AllowVerification = "allowverification";

        // Применяется для получения баланса клиента
        public const string ClientBalance = "client_balance";
        public const string RequestType = "request_type"; // support for different input forms
        public const string FlashpayId = "flashpay_id"; // Id from XLS file presents in database
        public const string PassportEnterRequired = "passport_enter_required";
        public const string InternalPassportIsIdCard = "internal_passport_is_id_card";
        
        // Id of order to retrieve available payment methods for
        public const string OrderId = "orderId";

        public const string PeriodMode = "periodMode";
        public const string IgnoreValidate = "ignore_validate";

        /// <summary>
        /// Communal_account, okpo, iban, fio and adress form one group of account keys; their
        /// values must stay exactly as written.
        /// </summary>
        public const string CommunalAccount = "communal_account";
        public const string Okpo = "okpo";
        public const string Iban = "iban";
        public const string Fio = "fio";
        public const string Adress = "adress";

        #region Constants with different values that should be replaced with one value
        /// <summary>
        /// Several constants in this region share a value with another constant. Each such pair
        /// reads and writes the same dictionary entry.
        /// </summary>
        public const string NeedEnterPhoneNumber = "NeedEnterPhoneNumber";

        public const string PayType = "pay_type";

        public const string TelNumber = "tel_number";
        public const string AccNumber = "acc_number";
        public const string CardNumber = "card_number";
        public const string Account = "account";
        public const string AccountNumber = "account_number";
        public const string Pan = "pan";

        public const string ExtServiceId = "ext_serv_id";
        public const string Description = "description";
        public const string PayerName = "payer_name";

        // ключи для работы с ebill
        public const string SmsCode = "sms_code";
        public const string SmsData = "sms_data";
        public const string AccessToken = "access_token";

        public const string Qrs = "qrs";
        public const string NeedConfirmPhone = "need_confirm_phone";
        public const string ConfirmPhoneCode = "confirm_phone_code";

        public const string FinSystemExtPayId = "fin_system_ext_pay_id";
        public const string PaymentSystemId = "payment_system_id";
        public const string PaymentSystemName = "payment_system_name";

        #region [gifts]

        public const string AdditionalParameter1 = "additional_parameter1";
        public const string OriginalAdditionalInfo = "original_additionalInfo";
        public const string Token = "token";
        #endregion [gifts]

        #region [processing] -- all below are for processing
        public const string AdTags = "ad_tags";
        public const string UtilitiesInputXml = "utilities_input_xml";

        public const string DestName = "dest_name";
        public const string DestOkpo = "dest_okpo";
        public const string DestBankMfo = "dest_bank_mfo";
        public const string DestBankName = "dest_bank_name";
        public const string DestAccountNumber = "dest_account_number";
        public const string TranDest = "tran_dest";
        /// <summary>
        /// Same value as Iban, so both names address one entry.
        /// </summary>
        public const string IBAN = "iban";
        public const string PayerInn = "payer_inn";

        public const string Meters = "meters";
        public const string GiocMeters = "gioc_meters";

        public const string DisplayOperationType = "display_operation_type";

        /// <summary>
        /// Unlike most keys, this value starts with a capital letter; keep it exactly as written.
        /// </summary>
        public const string Amount = "Amount";

        public const string DoctorFio = "doctor_fio";

        public const string BirthDate = "birth_date";

        public const string UtilitiesOutputXml = "utilities_output_xml";

        public const string NeedValidateUtilities = "need_validate_utilities";

        public const string PayConfirmType = "payConfirmType";

        public const string DontRevalidateOnVerification = "dont_revalidate_on_verification";

        #endregion [processing]


        #region Yandex

        /// <summary>
        /// Same value as DestAccountNumber, so both names address one entry.
        /// </summary>
        public const string DestAccontNumber = "dest_account_number";

        #endregion Yandex

        #endregion Constants with different values that should be replaced with one value

        #region [district-card constants]

        /// <summary>
        /// Same value as DisplayData, so both names address one entry.
        /// </summary>
        public const string DisplayDataKey = "_display_data_";
        public const string SenderPhone = "sender_phone";
        public const string ReceiverPhone = "receiver_phone";
        public const string BankName = "bank_name";
        public const string DateTo = "date_to";
        public const string DateFrom = "date_from";
        public const string PayerFio = "payer_fio";
        public const string CreditAccountNumber = "credit_account_number";
        public const string RecipientInn = "recipient_inn";
        public const string RecipientName = "recipient_name";
        public const string RecipientOkpo = "recipient_okpo";
        public const string RecipientMfo = "recipient_mfo";
        public const string CreditMfo = "credit_mfo";
        public const string CounterType = "counter_type";
        public const string AccountBalance = "account_balance";
        public const string UnpaidAmount = "unpaid_amount";
        public const string PayId = "pay_id";
        public const string ServName = "serv_name";
        public const string OriginalPayId = "original_pay_id";
        public const string RequiresExtFinSystemId = "requires_ext_fin_system_id";
        public const string ApplyingNumber = "applying_number";
        public const string NfcUsed = "nfc_used";
        public const string PayerFirstName = "payer_first_name";
        public const string PayerSurname = "payer_surname";
        public const string PayerPatronymic = "payer_patronymic";
        public const string CardValidTill = "card_valid_till";
        public const string PhonePropertyOverride = "phone_property_override";
        public const string PayerPhoneNumber = "payer_phone_number";
        public const string RefundMoneyTransfer = "refund_money_transfer";
        public const string CanRefundMoney = "can_refund_money";
        public const string DestPhoneNumber = "dest_phone_number";
        public const string NeedPay = "need_pay";
        public const string ProcessTransfer = "process_transfer";
        public const string SecretCode = "secret_code";
        public const string ValuteDate = "valute_date";
        public const string MtPersonId = "mt_person_id";
        public const string RecommendedAmount = "recommended_amount";
        // Отображаемое на сенсорах поле выводящее долг по счету для выбора клиентом суммы пополнения счета
        public const string Debt = "debt";
        // Аналогичный ключ Debt используемый в личном кабинете пользователя
        public const string OutstandingDebt = "debt";

        #region [mostransservice]
        public const string BlockingReason = "blocking_reason";
        #endregion [mostransservice]

        // Указывает что нужно сделать проверку в HTTP Source на верификацию ПроверкаНФК
        public const string CheckNfcVerification = "check_nfc_verification";
        #endregion [district-card constants]

        public const string ProductId = "product_id";
        public const string ProductName = "product_name";
        public const string RecipientFullName = "recipient_full_name";
        public const string PayAmount = "pay_amount";
        public const string CommAmount = "comm_amount";
        public const string KioskId = "kiosk_id";
        public const string IsVerifiedByBank = "is_verified_by_bank";
        public const string IsCardByToken = "is_card_by_token";
        public const string DateOfBirth = "date_of_birth";
        // Позволяет форсировать ввод даты рождения для оплаты
        // Возможные значения: true,false
        public const string DateOfBirthEnterRequired = "date_of_birth_enter_required";
        public const string OrderAmount = "order_amount";
        // Паспорт который сейчас эмитируется. Для идентификации, платежей без подтвержденной Верификации
        // Возможные значения: internal_passport, external_passport
        public const string internalPassport = "internal_passport";
        public const string externalPassport = "external_passport";
        // Тип документа "Вид на житель"
        public const string PermanentResidencePermit = "permanent_residence_permit";
        // Тип документа "Вид на житель временный" 
        public const string TemporaryResidencePermit = "temp_residence_permit";
        // Тип документа "Свідцтво про рассмотрение ходатайства о предоставлении статуса беженца в Украине"
        public const string TemporaryCertificateOfACitizenOfUkraine = "temp_cert_citizen_ua";

        // Атрибуты указывающие необходимо ли подтверждать клиента и подтвержден ли он
        public const string NeedConfirmClient = "need_confirm_client";
        public const string ClientConfirmed = "client_confirmed";

        // Номер для формирования финансового сообщения
        public const string FinTelNumber = "fin_tel_number";

        // Типы запросов подтверждения транзакции
        public const string GenerateOtpCodeRequestType = "generate_otp_code_ft";
        public const string ResendGenerateOtpCodeRequestType = "resend_generate_otp_code_ft";
        public const string VerifyNfcCardRequestType = "verify_nfc_card";
        public const string ValidateOtpCodeFtRequestType = "validate_otp_code_ft";

        /// <summary>
        /// This list can name constants declared further down because const values are fixed at
        /// compile time, so their place in the file does not matter. Being a public List, its
        /// contents can be changed at runtime by any code that holds it.
        /// </summary>
        public static readonly List<string> ConfirmationRequestTypes = new List<string>()
        {
            VerifyNfcCardRequestType,
            GenerateOtpCodeRequestType,
            ResendGenerateOtpCodeRequestType,
            ValidateOtpCodeFtRequestType,
            ValidateOtpCodeFtCallRequestType,
            ConfirmFtCallRequestType,
            ConfirmFTRecallRequestType,
            SendMonobankPushRequestType,
            SendABankPushRequestType,
            SendVostokBankPushRequestType,
            GenerateTelegramQrRequestType,
        };

        /// <summary>
        /// Every entry here is also in ConfirmationRequestTypes.
        /// </summary>
        public static readonly List<string> AlwaysCreateNewIdentificationRequestTypes = new List<string>()
        {
            GenerateTelegramQrRequestType,
        };

        // Типы данных
        public const string CardReaderValue = "card_reader_value";
        public const string NfcCardValue = "nfc_card_value";
        public const string OtpCodeFt = "otp_code_ft";

        // Переопределенный параметр(ForceEnterOtpCodeFt) для отмены верификации и форсированного ввода одноразового пароля подтверждения транзакции
        public const string ForceEnterOtpCodeFt = "force_enter_otp_code_ft";

        // Переопределенный параметр для отмены верификации и форсированного ввода подтвержденияв платежах без верификации PaymentsWithoutVerification 
        public const string ForceEnterFt = "force_enter_ft";
        // Позволяет запретить подтверждение оплаты по нфц (а также запретит отображать данную кнопку)
        // Возможные значения: true,false
        public const string ProhibitClientConfirmationViaNFC = "prohibit_payment_confirmation_via_nfc";
        // Позволяет включить подтверждение оплаты по смс
        // Возможные значения: true,false
        public const string UseSmsForPaymentConfirm = "use_sms_for_payment_confirm";

        // Позволяет включить ввод кода банка через детектирование нового входящего IVR звонка
        public const string UseIvrCodeEnter = "use_ivr_code_enter";
        // Позволяет включить ввод кода через сканирование QR, сгенерированого для оплаты в telegram
        public const string UseTelegramCodeEnter = "use_telegram_code_enter";
        // Позволяет включить ввод кода через распознавание последних цифр с номера, с которого был совершен входящий звонок
        public const string UseLastDigitsOfСallingNumberEnter = "use_last_digits_of_сalling_number_enter";
        // Использованый сенсором код для создания подтверждения из звонка.
        public const string UsedIvrCodeEnter = "used_ivr_code_enter";
        // Позволяет включить ввод кода по qrcode от сервиса telegram (кнс сервис простого ввода кода)
        public const string TelegramQrCnsConfirm = "telegram_qr_cns_confirm";
        // Количество попыток совершения звонка на терминал.
        public const string CallNumberOfAttempts = "call_number_of_attempts";

        // Типы запросов подтверждения транзакции, которые должны быть возвращены обратно из http источника, следует сгенерировать код
        public const string NextRequestTypeToGenOtp = "next_request_type_to_gen_otp";

        // В случае запроса на проверку ввода одноразового пароля
        // ошибка будет указывать на то, что пароль неверный и нужно запросить ввод пароля опять
        public const string ErrorCode = "error_code";

        // Ключ для передачи даты выполнения заявки, в случае использования внешнего формирования заявок при оплате
        public const string ExecuteDate = "execution_date";

        // При запросе на отправку пароля на телефон по схеме, атрибут, указывающий дополнительную информацию
        // Вводить пароль высланый на телефон
        public const string ValidateOtpCodeFtCallRequestType = "validate_otp_code_ft_call";

        //Запрос на окончание операции ввода пароля высланного на телефон
        public const string ConfirmFtCallRequestType = "confirm_ft_call";

        //Запрос на окончание повторной операции ввода пароля высланного на телефон
        public const string ConfirmFTRecallRequestType = "confirm_ft_recall";

        public const string SendMonobankPushRequestType = "send_monobank_push";

        public const string GenerateTelegramQrRequestType = "generate_telegram_qr_code";

        // Сохраненный id клиента во внешней системе для операций оплат "sms" и "pac"
        public const string ExtClientId = "ext_client_id";

        // Номер счета для идентификации в iCashier
        public const string ExtIBAN = "ext_iban";

        // Номер получателя в iCashier
        public const string ExtReceiverPhone = "ext_receiver_phone";

        // Clent cns id
        public const string ClientCnsId = "client_cns_id";

        // Ключ для bulk платежей
        public const string IsBatch = "is_batch";

        // Клиент выбрал оплатить максимальную сумму задолженности
        public const string СlientСhoiceToPayMax = "client_choice_to_pay_max";

        // Содержит идентификатор заказа
        public const string DetailsOfPayment = "detailsOfPayment";

        // Ключ MEESTPayerPhone
        public const string MeestPayerPhone = "meest_payer_phone";

        // Идентификатор группы категорий в Мостранссервис
        public const string CommonCategoryId = "common_category_id";

        // Мобильный телефон для уведомления о готовности к вывозу крупногабарита
        public const string CourierTelNumber = "couier_tel_number";

        // Статус проверки предоплаты компании БПС в АвтоВоксал
        public const string OperationId = "OperationId";
        public const string StatusCode = "status_code";

        // Ввести номер карты при выборе способа верификации "Ввод данных карты"
        public const string EnterCardNumber = "enter_card_number";

        //Уникальный id транзакции для идентификации операции идентификации
        public const string ExtTransactionId = "ExtTransactionId";

        // Разрешить идентификацию по рассылке пуша (возможно придётся расширить)
        public const string UsePushClientIdentification = "use_push_client_identification";

        // Разрешить дублировать платежи.
        public const string AllowDuplicatePayments = "allow_duplicate_payments";

        public const string ClientIdentificationRequired = "client_identification_required";

        // Типы запросов пуша
        public const string SendABankPushRequestType = "send_abank_push";

        // Внешний одноразовый код для подтверждения операции
        public const string ExtOtpCode = "ext_otp_code";

        // Номер авторизации
        public const string AuthCode = "authCode";

        // Ключ переопределения в services.xml настройки для необходимости вводить внешний(не нужен для Unitrans)
        public const string NeedEnterExtOtpCode = "need_enter_ext_otp_code";

        // Ключ, если установлен true, то для провайдера необходимо ввести сумму до подтверждения платежа
        public const string NeedEnterAmount = "NeedEnterAmount";

        // Код услуги
        public const string ServiceCode = "service_code";

        // Ключ для установки таблицы сбора комиссий для провайдера Unitrans service_id = "unitrans-mobile"
        public const string CommissionsOverride = "commissions_override";

        // Номер квитанции провайдера для услуги пополнения счета
        public const string BillNumber = "bill_number";

        // Это аналоговый ключ в proc 
        public const string RefStan = "ref_stan";

        // Валюта в числовом боссбиновом формате
        public const string CurrencyISO = "currency_iso";

        // Ключ для переопределения, применить не только к основной визе, но и к провайдеру (например lifecell+unitrans)
        public const string UseBaseCommissionForOverrideService = "use_base_commission_for_override_service";

        // Уникальный номер партии отправлений
        public const string ShipmentNumber = "shipment_number";
       
        // Является ли платеж брак-пачкой
        public const string IsFaultPaymentBatch = "is_fault_payment_batch";

        // Refnomer of Abank transfer
        public const string Parcelcode = "parcelcode";

        // Відкривати період МІСЯЦЬ-МІСЯЦЬ
        public const string PayOpenInterval = "pay_open_interval";

        // Referens cod for payment acquire
        public const string EICCode = "eic_code";

        // Path to payment template name
        public const string PaymentTemplate = "payment_template";

        // Key for opening payment template page
        public const string NeedToOpenPaymentTemplatePage = "need_to_open_payment_template_page";

        // Позволяет форсировать ввод ИНН для оплаты
        // Возможные значения: true,false
        public const string PayerInnEnterRequired = "payer_inn_enter_required";

        // Push for user identification
        public const string SendVostokBankPushRequestType = "send_vostokbank_push";

        // Ключ для ввода Email
        public const string Email = "email";

        // Указывает, необходимо ли ввести мыло или нет
        public const string NeedEnterEmail = "NeedEnterEmail";

        // Указывает необходимо ли скрыть комиссийный сбор на ПСА на параметры платежа, при генерации новой схемы
        public const string HideCommissionsOnServiceAmountPage = "hide_commissions_on_service_amount_page";

        public const string IsQuestionnairePush = "is_questionnaire_push";

        public const string Commission = "commission";

        public const string ShowBankCommissionOnPayout = "show_bank_commission_on_payout";

        // Указывает URL результата платежа
        public const string Url = "url";

        // Флаг указывающий на то, что клиент ушел с окна оплаты услуги на главное меню.
        public const string MovedToMainMenu = "moved_to_main_menu";

        #region [Переопределение данных]
        public const string ServiceNameOverride = "service_name_override";
        #endregion [Переопределение данных]

        public const string AllowedVerificationTypeId = "allowed_verification_type_id";
        public const string GercAdditionalData = "GercAdditionalData";

        // Шаблон, с которым открывать страницу платежа услуги по коммунальным платежам.
        public const string CommunalTemplate = "communal_template";

        // Шаблон, с которым открывать страницу выбора рахунков
        public const string CommunalSelectValuePageTemplate = "communal_select_value_page_template";

        // Выбранное значение из списка рахунков ЕІРІС
        public const string CommunalSelectedValueData = "communal_selected_value_data";

        // Внешний id терминала для источников платежей
        public const string ExtKioskId = "ext_kiosk_id";

        // Регион терминала для источников платежей
        public const string ExtKioskRegion = "ext_kiosk_region";

        // Город терминала для источников платежей
        public const string ExtKioskCity = "ext_kiosk_city";

        // Адрес терминала для источников платежей
        public const string ExtKioskAddress = "ext_kiosk_address";

        #region [Поля платежа в бюджет]
        public const string RevenueDestName = "revenue_dest_name";
        public const string RevenueDestOkpo = "revenue_dest_okpo";
        public const string RevenueConfidantName = "revenue_confidant_name";
        public const string RevenueConfidantPassport = "revenue_confidant_passport";
        public const string RevenueConfidantOkpo = "revenue_confidant_okpo";
        public const string RevenueProxy = "revenue_proxy";
        public const string BlockBackButtonOnPay = "block_back_button_on_pay";

        /// <summary> Наименование классификации доходов бюджета</summary>
        public const string BudgetClassificationName = "budget_classification_name";
        /// <summary> Код классификации доходов бюджета</summary>
        public const string BudgetClassificationCode = "budget_classification_code";
        /// <summary> ОКПО получателя</summary>
        public const string BudgetDestOkpo = "budget_dest_okpo";
        /// <summary> Наименование получателя</summary>
        public const string BudgetDestName = "budget_dest_name";
        /// <summary> г. начисления</summary>
        public const string BudgetCity = "budget_city";
        /// <summary> ОКПО получателя</summary>
        public const string BudgetDestinationOkpo = "budget_destination_okpo";
        /// <summary> Наименование получателя</summary>
        public const string BudgetDestinationName = "budget_destination_name";
        #endregion [Поля платежа в бюджет]

        // Позволяет указать необходимость вывода для перевода с карты на счет ФЛП
        // Возможные значения "flp"  или "n/a" или "common"
        public const string PushType = "push_type";

        // Передаем подпродукт карты для перевода с карты на счет ФЛП
        public const string BankSubproductId = "bank_subproduct_id";

        // Передаем тип карты для перевода с карты на счет ФЛП. Если карта токенезированная, true
        public const string IsCardTokenized = "is_card_tokenized";

        #region GERC
        public const string QrData = "qr_data";
        #endregion GERC

        // Позволяет не выводить сенсор Получатель при срабатывании транзита с карты на карту
        public const string SkipRecipientInfo = "skip_recipient_info";

        // Используется для GERC чтобы отказаться от выполнения запросов при камбеке для детского счета
        public const string IsChildCard = "is_child_card";
        // Возможные значения: true,false
        // Ключ добавлен как опция, пример описания:    
        //  "do_not_raise_limit_for_child_cards": "true" - This option disable usage of "no limits" fl if have child acount(Customer decision).
        //  "do_not_raise_limit_for_child_cards": "false" - This option enable usage of "no limits" fl if have child acount(Customer decision).

        public const string DoNotRaiseLimitForChildCards = "do_not_raise_limit_for_child_cards";

        #region [FlashPay]

        // Маппинг тикета
        public static string Ticket
        {
            // These are properties rather than consts, so they cannot be used as case labels or
            // attribute arguments.
            get
            {
                return "ticket";
            }
        }

        // Маппинг FlashPay-сервиса
        public static string SubProviderId
        {
            get
            {
                return "sub_provider_id";
            }
        }
        // Маппинг FlashPay-поля "TxId"
        public static string FlashpayPayId
        {
            get
            {
                return "flashpay_pay_id"; 
            }
        }
        #endregion [FlashPay]

        // Переопределенная сумма платежа, но определенная типом платежа Fix, поэтому ее переопределять не имеет смысла
        public static string FixedPrice
        {
            get
            {
                return "fixed_price";
            }
        }

        public static string PaySum
        {
            get
            {
                return "pay_sum";
            }
        }

        // Доп. ключ как результат работы нового альтернативного метода GIOC (gioc_xml)
        public static string RevalidateOrdersProducts = "revalidate_orders_products";

        /// <summary>
        /// This initializer reads PaySum and FixedPrice, which return literals, so static
        /// initialization order does not affect the result.
        /// </summary>
        public static string[] NonOverrideablePaySums = new string[] { ValidationDataKey.PayMaxOverride, ValidationDataKey.PaySum, ValidationDataKey.FixedPrice };

        // Keys gathered from user after identification is finished
        public static class RecipientInfo
        {
            /// <summary>
            /// All is initialized before the consts below it are declared, and that is fine because
            /// consts are resolved at compile time. Birthplace is declared below but not listed in
            /// All.
            /// </summary>
            public static List<string> All = new List<string>()
            {
                FullName,
                Passport,
                TaxNumber,
                Address,
                Birthdate,
            };

            public const string FullName = "_ri_full_name";
            public const string Passport = "_ri_passport";
            public const string TaxNumber = "_ri_tax_number";
            public const string Address = "_ri_address";
            public const string Birthdate = "_ri_birthdate";
            public const string Birthplace = "_ri_birthplace";
        }

        public static class DisplayValues 
        {
            /// <summary>
            /// RecipientMfo is declared below but not listed in All. ValuteDate is the only value
            /// here without the "_dv_" prefix.
            /// </summary>
            public static List<string> All = new List<string>()
            {
                PaymentSystemName,
                ValuteDate,
                KioskId,
                DestOkpo,
                DestBankName,
                DestAccountNumber,
                TranDest,
                PayerName,
                RecipientName,
                RecipientOkpo,
                AcquireName,
                ExecutionDate,
                OperationType,
                PaymentSystem,
                ExternalTerminalName,
                TranDestWeb,
                AdditionalInformation,
                CommAmount,
                PayAmount,
                Amount,
            };

            public const string PaymentSystemName = "_dv_ps_name";
            public const string ValuteDate = "display_valute_date";
            public const string KioskId = "_dv_kiosk_id";
            public const string DestOkpo = "_dv_dest_okpo";
            public const string DestBankName = "_dv_dest_bank_name";
            public const string DestAccountNumber = "_dv_dest_account_number";
            public const string TranDest = "_dv_tran_dest";
            public const string PayerName = "_dv_payer_name";
            public const string RecipientName = "_dv_recipient_name";
            public const string RecipientOkpo = "_dv_recipient_okpo";
            public const string RecipientMfo = "_dv_recipient_mfo";
            public const string AcquireName = "_dv_acquire_name";
            public const string ExecutionDate = "_dv_execution_date";
            public const string Amount = "_dv_amount";
            public const string PayAmount = "_dv_pay_amount";
            public const string CommAmount = "_dv_comm_amount";
            public const string AdditionalInformation = "_dv_additional_information";
            public const string TranDestWeb = "_dv_tran_dest_web";
            public const string ExternalTerminalName = "_dv_external_terminal_name";
            public const string PaymentSystem = "_dv_payment_system";
            public const string OperationType = "_dv_operation_type";
        }
        /// <summary>
        /// Часть методов верификации требует особого отображения на фронте.
        /// В некоторых случаях необходимо полности сменить сенсорную клавиатуру.
        /// Чтобы не указывать имя страницы отображения метода верификации, ему придумано отображаемое символическое имя.
        /// </summary>
        public static class VerificationMethodName
        {
            /// <summary>
            /// Символическое имя, которое указывает использовать новую сенсорную клавиатуру с QR кодом и отображать её на новой странице
            /// </summary>
            public const string DiiaQr = "DiiaQr";

            /// <summary>
            /// Символическое имя, которое указывает использовать новую сенсорную клавиатуру с QR кодом для подписи и отображать её на новой странице
            /// </summary>
            public const string DiiaQrSign = "DiiaQrSign";

            /// <summary>
            /// Символическое имя, которое указывает использовать новую сенсорную клавиатуру с QR кодом для двухэтапного верификации (сен/dia) и отображать её на новой странице
            /// </summary>
            public const string DiiaQrInTwoStep = "DiiaQrInTwoStep";
            
            /// <summary>
            /// Символическое имя, которое указывает использовать сенсорную клавиатуру с монитоними QR кодом и отображать её на существующей странице SetSecretCode / SetSecretCodeOnBack
            /// </summary>
            public const string MonobankQuestionnaire = "MonobankQuestionnaire";
            
            /// <summary>
            /// MonobankQuestionnaire is not in this list; its comment says it uses an existing page
            /// rather than a new one.
            /// </summary>
            public static string[] VerificationQrPages = new string[] { DiiaQr, DiiaQrSign, DiiaQrInTwoStep };
        }
        
        /// <summary>
        /// Values for the push identification type.
        /// </summary>
        public static class PushIdentificationTypes
        {
            public const string Monobank = "monobank";
            public const string Abank = "abank";
            public const string VostokBank = "vostokbank";
        }
    }
}
