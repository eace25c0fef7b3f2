namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// Содержит константы для работы с uid в UIDS-системе
    /// </summary>
    public static class Uids
    {
        #region Auth error

        /// <summary>
        /// Пользователь уже в системе
        /// </summary>
        public const int UserAlreadyExists = 1900;

        /// <summary>
        /// Пользователь не эвляется пользователем в системе
        /// </summary>
        public const int UserNotExists = 1901;

        /// <summary>
        /// Неверный пароль
        /// </summary>
        public const int WrongPassword = 1902;

        /// <summary>
        /// Невернй otp код
        /// </summary>
        public const int WrongSmsCode = 1903;

        /// <summary>
        /// Неправильные данные для авторизации
        /// </summary>
        public const int BadAuthenticationData = 1904;

        /// <summary>
        /// Не удалось выполнить авторизацию, попробуйте позже
        /// </summary>
        public const int AuthenticationFailed = 1907;

        /// <summary>
        /// Объект не найден
        /// </summary>
        public const int NotFound = 1905;

        /// <summary>
        /// Неверные данные запроса
        /// </summary>
        public const int BadRequestData = 1906;

        /// <summary>
        /// Сервис временно недоступен, сообщите об этом оператору
        /// </summary>
        public const int ServiceTemporaryUnavailable = 1912;

        /// <summary>
        /// Успешное выполнение операции
        /// </summary>
        public const int OperationSucceed = 1709;

        #endregion

        #region Payment error

        /// <summary>
        ///  Операция не прошла :((( Рекомендуем воспользоваться другими банкоматами или обратиться в свой банк.
        /// </summary>
        public const int PaymentOperationFailed = 2008;

        /// <summary>
        /// Уведомление об операции было отправлено на телефон. Спасибо за пользование нашими услугами
        /// </summary>
        public const int SmsPaymentNotificationSent = 2074;

        /// <summary>
        /// Уведомление об операции было отправлено на e-mail. Спасибо за пользование нашими услугами.
        /// </summary>
        public const int EmailPaymentNotificationSent = 1818;

        /// <summary>
        /// Возникли проблемы с соединением платежным устройством. Сообщите, пожалуйста оператору
        /// </summary>
        public const int NfcConnectionError = 2076;

        /// <summary>
        /// Возникли проблемы со считыванием данных с банковской карты. Повторите операцию или обратитесь в свой банк.
        /// </summary>
        public const int NfcReadError = 2077;

        #endregion

        #region Payment messages
        /// <summary>
        /// Касета приемника переполнена, продолжить невозможно
        /// </summary>
        public const int CassetteIsFull = 2080;

        /// <summary>
        ///  Недавно вы отменили операцию, видно некто нуждался в перерыве.
        /// Неподалеку есть другие терминалы, воспользуйтесь ими. Если ваше послание важнее, повторите операцию спустя ... минут.
        /// </summary>
        public const int TechnicalBreakMessage = 2085;

        /// <summary>
        /// Открыть диалоговое окно смены для закрытия кассы
        /// </summary>
        public const int OpenFullChangeDialogMessage = 2365;

        #endregion

        #region params

        /// <summary>
        /// Код СМС
        /// </summary>
        public const int OtpCode = 1746;

        /// <summary>
        /// Имя
        /// </summary>
        public const int FirstName = 809;

        /// <summary>
        /// Введите имя, указанное в документе. Например, \"АЛЕКСАНДР\"
        /// </summary>
        public const int FirstNameDetailed = 2102;

        /// <summary>
        /// Фамилия
        /// </summary>
        public const int LastName = 607;

        /// <summary>
        /// Введите фамилию, указанную в документе. Например, \"ПЕТРОВ\"
        /// </summary>
        public const int LastNameDetailed = 2103;

        /// <summary>
        /// Укажите имя, фамилию, отчество
        /// </summary>
        public const int FullName = 1913;

        /// <summary>
        /// Полное имя
        /// </summary>
        public const int FullNameHeader = 2104;

        /// <summary>
        /// Введите данные, указанные в документе. Например, \"ВАСИЛИЙ ТИМОФЕЕВИЧ ПЕТРОВ\"
        /// </summary>
        public const int FullNameDetailed = 2105;

        /// <summary>
        /// Медучреждение
        /// </summary>
        public const int Clinic = 2086;

        /// <summary>
        /// Название медучреждения
        /// </summary>
        public const int ClinicHeader = 2106;

        /// <summary>
        /// Полное название медучреждения
        /// </summary>
        public const int ClinicDetailed = 2107;

        /// <summary>
        /// Врач
        /// </summary>
        public const int Doctor = 2087;

        /// <summary>
        /// ФИО врача
        /// </summary>
        public const int DoctorHeader = 2108;

        /// <summary>
        /// Полностью ФИО врача
        /// </summary>
        public const int DoctorDetailed = 2109;

        /// <summary>
        /// Фамилия врача
        /// </summary>
        public const int DoctorLastName = 2127;

        /// <summary>
        /// Полная фамилия врача, указанная в направлении на медучреждения
        /// </summary>
        public const int DoctorLastNameDetailed = 2128;

        /// <summary>
        /// Имя врача
        /// </summary>
        public const int DoctorFirstName = 2131;

        /// <summary>
        /// Полное имя врача, указанное в направлении на медучреждения
        /// </summary>
        public const int DoctorFirstNameDetailed = 2132;

        /// <summary>
        /// Отчество врача
        /// </summary>
        public const int DoctorMiddleName = 2129;

        /// <summary>
        /// Полное отчество врача, указанное в направлении на медучреждения
        /// </summary>
        public const int DoctorMiddleNameDetailed = 2130;

        /// <summary>
        /// Специализация
        /// </summary>
        public const int Specialization = 2088;

        /// <summary>
        /// Специализация врача
        /// </summary>
        public const int SpecializationHeader = 2110;

        /// <summary>
        /// Полное название специализации врача, указанное в направлении на медучреждения
        /// </summary>
        public const int SpecializationDetailed = 2111;

        /// <summary>
        /// Дата назначения
        /// </summary>
        public const int AssignmentDate = 2089;

        /// <summary>
        /// Выберите дату назначения или отмените
        /// </summary>
        public const int AssignmentDateDetailed = 2112;

        /// <summary>
        /// Тел. номер
        /// </summary>
        public const int PhoneNumber = 2090;

        /// <summary>
        /// Укажите ваш номер телефона, начиная с кода страны
        /// </summary>
        public const int PhoneNumberDetailed = 2113;

        /// <summary>
        /// Пациент
        /// </summary>
        public const int Patient = 2091;

        /// <summary>
        /// Полное имя пациента
        /// </summary>
        public const int PatientHeader = 2114;

        /// <summary>
        /// Введите данные, указанные в направлении на медучреждения
        /// </summary>
        public const int PatientDetailed = 2115;

        /// <summary>
        /// Отчество
        /// </summary>
        public const int MiddleName = 2096;

        /// <summary>
        /// Введите отчество, указанное в документе. Например, \"ТИМОФЕЕВИЧ\"
        /// </summary>
        public const int MiddleNameDetailed = 2116;

        /// <summary>
        /// Дата рождения
        /// </summary>
        public const int BirthDate = 2092;

        /// <summary>
        /// Выберите дату
        /// </summary>
        public const int BirthDateDetailed = 2117;

        /// <summary>
        /// Пол
        /// </summary>
        public const int Gender = 2093;

        /// <summary>
        /// Выберите пол
        /// </summary>
        public const int GenderHeader = 2118;

        /// <summary>
        /// Выберите пол, указанный в документе
        /// </summary>
        public const int GenderDetailed = 2119;

        /// <summary>
        /// Причина обращения
        /// </summary>
        public const int Reason = 2094;

        /// <summary>
        /// Укажите причину обращения
        /// </summary>
        public const int ReasonDetailed = 2120;

        /// <summary>
        /// Запись на прием
        /// </summary>
        public const int Slot = 2095;

        /// <summary>
        /// Выберите запись на прием с помощью кнопок \"ВПЕРЕД\" или \"НАЗАД\"
        /// </summary>
        public const int SlotHeader = 2121;

        /// <summary>
        /// Выберите запись на прием с помощью кнопок \"ВПЕРЕД\" или \"НАЗАД\"
        /// </summary>
        public const int SlotDetailed = 2122;

        /// <summary>
        /// Выполнить операцию возможно только после завершения операции:
        /// </summary>
        public const int WaitPosInProgress = 2123;

        /// <summary>
        /// Операция будет отменена автоматически через ...
        /// </summary>
        public const int WaitPosWaitСancelingOperation = 2588;

        /// <summary>
        /// Контрольная сумма из 5 цифр
        /// </summary>
        public const int CheckSumPin = 2190;

        /// <summary>
        /// Номер лицевого счета из 7 цифр
        /// </summary>
        public const int AccountNumPin = 2189;

        /// <summary>
        /// Поставщик услуги
        /// </summary>
        public const int EmitentSetService = 2160;

        /// <summary>
        /// Большой список поставщиков с оплатой онлайн\". Найдите услугу, указанную в вашей квитанции
        /// </summary>
        public const int EmitentSetServiceDetailed = 2161;

        /// <summary>
        /// Оплата в режиме реального времени\". Найдите услугу, указанную в вашей квитанции\"
        /// </summary>
        public const int EmitentSetServiceHeader = 2162;

        /// <summary>
        /// Счет
        /// </summary>
        public const int Account = 770;

        /// <summary>
        /// Полное имя
        /// </summary>
        public const int Fio = 1913;

        /// <summary>
        /// ФИО врача
        /// </summary>
        public const int DoctorFio = 2027;

        #endregion

        #region params enter phone enter

        /// <summary>
        /// Услуга верификации доступна пользователям до исчерпания лимита
        /// </summary>
        public const int VerificationNotAllowed = 2150;

        /// <summary>
        /// Номер телефона имеет не верный формат. Повторите попытку
        /// </summary>
        public const int InvalidPhoneNumber = 2139;

        /// <summary>
        /// Укажите номер телефона
        /// </summary>
        public const int MissingPhoneNumberVerification = 2140;

        /// <summary>
        /// Не верный тип верификации
        /// </summary>
        public const int InvalidVerificationType = 2141;

        /// <summary>
        /// Описание QR-кода
        /// </summary>
        public const int QrDescription = 2157;

        /// <summary>
        /// Превышен лимит верификаций телефонных номеров за текущий день. Обратитесь к оператору
        /// </summary>
        public const int VerificationLimitsExceeded = 2191;

        #endregion

        #region Params search finest
        /// <summary>
        /// Message-text id for the service search prompt. Unlike the groups above, ids from here
        /// through the parking block are strings, so callers comparing against int ids need a
        /// conversion.
        /// </summary>
        public const int SearchService = 2188;

        /// <summary>
        /// Выберите количество штрафов
        /// </summary>
        public const int ChooseQuantity = 2184;

        /// <summary>
        /// Обработка данных Подождите..
        /// </summary>
        public const int LoadingData = 1512;

        /// <summary>
        /// Пожалуйста, подождите...
        /// </summary>
        public const int PleaseWait = 2260;

        /// <summary>
        /// Выберите метод поиска штрафа:
        /// </summary>
        public const string ChooseFinesSearchType = "2165";

        /// <summary>
        /// И.П. Водителя
        /// </summary>
        public const string ByDriverLicense = "2166";

        /// <summary>
        /// Имя (или название) плательщика
        /// </summary>
        public const string SearchByItn = "2167";

        /// <summary>
        /// Серия, номер паспорта
        /// </summary>
        public const string SearchByPassport = "2168";

        /// <summary>
        /// Серия, номер Постановления, которое получили после проверки
        /// </summary>
        public const string SearchByResolution = "2169";

        /// <summary>
        /// Техпаспорт
        /// </summary>
        public const string SearchByTechnicalPassport = "2194";

        /// <summary>
        /// Серия водительского удостоверения:
        /// </summary>
        public const string DriverLicenseSeriesKey = "2195";

        /// <summary>
        /// Номер водительского удостоверения
        /// </summary>
        public const string DriverLicenseNumberKey = "2172";

        /// <summary>
        /// Укажите дату, когда вам выдали водительское удостоверение:
        /// </summary>
        public const string DriverLicenseDateKey = "2175";

        /// <summary>
        /// Серия техпаспорта
        /// </summary>
        public const string TechPassportSeriesKey = "2196";

        /// <summary>
        /// Номер техпаспорта
        /// </summary>
        public const string TechPassportNumberKey = "2178";

        /// <summary>
        /// Государственный регистрационный номер автомобиля
        /// </summary>
        public const string CarNumberKey = "2179";

        /// <summary>
        /// Идентификационный номер налогоплатильщика
        /// </summary>
        public const string ITNKey = "2181";

        /// <summary>
        /// Серия постановления
        /// </summary>
        public const string ResolutionSeriesKey = "2182";

        /// <summary>
        /// Номер постановления
        /// </summary>
        public const string ResolutionNumberKey = "2183";

        /// <summary>
        /// Серия и номер паспорта:
        /// </summary>
        public const string PassportIdKey = "2180";

        /// <summary>
        /// Выберите штраф
        /// </summary>
        public const string ChooseFines = "2193";
        
        /// <summary>
        /// Подробнее
        /// </summary>
        public const string MoreInfo = "260";
        
        /// <summary>
        /// Введите государственный регистрационный номер автомобиля без пробелов и дефисов и нажмите Enter
        /// </summary>
        public const string CarNumber = "2097";

        #endregion

        #region Paking

        /// <summary>
        /// Выберите лицевой счет
        /// </summary>
        public const string ChooseAccount = "2722";
        
        /// <summary>
        /// Parking prompts are string ids. The numbers are not in creation order (2228–2230 come
        /// after 2204), so never infer a prompt from its neighbour's value.
        /// </summary>
        public const string EnterDate = "2201";
        
        public const string EnterTime = "2202";
        
        public const string ChooseParking = "2203";
        
        public const string ChooseParkingTemplate = "2204";
        
        public const string ChooseParkingTemplateZone = "2228";
        
        public const string ChooseParkingTemplatePlace = "2229";
        
        public const string ChooseParkingTemplatePeriodType = "2230";
        
        public const string Name = "1533";
        
        public const string ZonesDesc = "2208";
        
        public const string PeriodDesc = "2209";
        
        public const string ValidityTypeDesc = "2210";
        
        public const string CostDesc = "2211";

        /// <summary>
        /// Shares its id space with every other Uids constant. Reusing a number here makes two
        /// prompts resolve to the same text.
        /// </summary>
        public const string TimeInMinutes = "1461";

        public const string ChooseCurrentOrElse = "2226";
        
        public const string ChooseParkingTimeVariant = "2233";

        public const string HoursCount = "2098";

        public const string HoursCountLiveVal = "2234";

        public const string DateLiveVal = "2235";

        public const string PayersAddress = "2236";

        public const string AccNumber = "2237";

        public const string AccNumberDetailed = "2238";

        /// <summary>
        /// Same number as AccNumberParam (1666), but this one is a string. Both point at one text
        /// id.
        /// </summary>
        public const string NRah = "1666";

        public const string Email = "762";

        public const string Code = "1959";

        #endregion

        /// <summary>
        /// Phone-related ids kept as ints, outside the string-valued parking and fuel groups.
        /// </summary>
        public const int EnterLastCallingTel = 2164;
        public const int PhoneNumber1937 = 1937;
        public const int PhoneNumberForVerification = 2163;

        #region Fuel
        /// <summary>
        /// Fuel prompt ids are strings. A name cannot start with a digit, so the coupon constants
        /// carry a leading underscore.
        /// </summary>
        public const string Fuel = "2239";
        public const string FuelHeader = "2240";
        public const string FuelDetailed = "2241";
        public const string GasStation = "2242";
        public const string GasStationDetailed = "2243";
        public const string _2LitersCoupons = "2247";
        public const string QuantityFuelDetailed = "2248";
        public const string FuelAction = "2249";
        public const string _10LitersCoupons = "2250";
        public const string _20LitersCoupons = "2251";
        public const string FuelPlaceHolder = "2254";
        public const string FuelActionDetailed = "2256";
        public const string ListCoupons = "2257";
        #endregion

        /// <summary>
        /// From here on, int and string ids are mixed freely. Check each constant's type before
        /// using it in a switch or a lookup.
        /// </summary>
        public const int SendCodeOnPhone0 = 2322;
        public const string PopulatedPlace = "1503";
        public const string Recipient = "2295";
        public const string StreetNumber = "2296";
        public const string HouseNumber = "2297";
        public const string ApartmentNumber = "2298";
        public const string Corpus = "2299";
        public const string Block = "2300";
        public const string Region = "2312";
        public const string Organization = "2383";
        public const string AccountNum = "1251";
        /// <summary>
        /// Int id shown when an entered IBAN fails validation.
        /// </summary>
        public const int IncorrectIBAN = 2411;
        public const int Denomination = 2231;
        public const int DisplayDataOverride = 2393;
        public const int DestBankMfo = 2394;
        public const int DestBankName = 2395;
        public const int DestAccountNumber = 2396;
        public const int DisplayDataKey = 2397;
        /// <summary>
        /// Display-data and bank-detail ids 2393–2398 form one contiguous block.
        /// </summary>
        public const int FamilnyjMessage = 2398;
        public const int Iban = 2364;
        public const int SenderPhone = 2362;
        public const int ReceiverPhone = 2363;

        /// <summary>
        /// BankName at 10106 lies far outside the range of the other ids, so range checks on ids
        /// must not assume values stay under 10000.
        /// </summary>
        public const int CardNumber = 779;
        public const int BankName = 10106;
        public const int DateTo = 1314;
        public const int DateFrom = 1313;

        /// <summary>
        /// Payment-requisite parameter ids. AccNumberParam repeats the value of the string NRah
        /// ("1666").
        /// </summary>
        public const int AdditionalParameter1 = 1667;
        public const int PayerName = 1002;
        public const int DestName = 1003;
        public const int CreditAccountNumber = 1006;
        public const int RecipientInn = 1434;
        public const int RecipientName = 1433;
        public const int DestOkpo = 1004;
        public const int CreditMfo = 1005;
        public const int TranDest = 1007;
        public const int AccNumberParam = 1666;
        public const int TelNumber = 1419;

        /// <summary>
        /// Ids for unpaid-amount lookups, keyed by PayId.
        /// </summary>
        public const int UnpaidAmount = 2435;
        public const int PayId = 2434;
        public const int ServName = 2436;

        /// <summary>
        /// Encashment-check and payment-not-found message ids.
        /// </summary>
        public const int EncashmentCheckMessage = 2440;
        public const int PaymentNotFound = 2449;

        /// <summary>
        /// Данные отправителя
        /// </summary>
        public const int CustomerData = 2456;

        /// <summary>
        /// Код перевода из приложения Monobank
        /// </summary>
        public const int TransferCode = 2488;

        /// <summary>
        /// Денежные переводы MoneyCom/Contact/Дакар
        /// </summary>
        public const int MoneyComTransfers = 2471;

        /// <summary>
        /// Вы хотите вернуть перевод?
        /// </summary>
        public const int WantToReturnTheTransfer = 2496;

        /// <summary>
        /// Перевод будет отправлен обратно отправителю. Деньги будут возвращены на карту отправителя.
        /// </summary>
        public const int TransferWillBeReturnedToTheSender = 2509;

        /// <summary>
        /// Не возможно продолжить прием банкнот. Свяжитесь с оператором.
        /// </summary>
        public const int IsNotPossibleToContinueAcceptingBanknotes = 2553;

        /// <summary>
        /// Банкнота смялась, не въехала в купюроприемник, выдача невозможна. Сообщите об этом оператору, пусть проверяет.
        /// </summary>
        public const int BillJammedWaitCheck = 2554;

        /// <summary>
        /// Продолжить пополнение банкнотами?
        /// </summary>
        public const int ContinueToDepositBills = 2555;

        /// <summary>
        /// Можете ввести другую карту или
        /// </summary>
        public const int YouCanEnterAnotherCard = 2586;

        /// <summary>
        /// Произошла ошибка. Попробуйте, пожалуйста, еще раз позднее.
        /// </summary>
        public const int AnErrorOccurredTryAgainLater = 2608;
        /// <summary>
        /// Ids for the call-based and SMS code verification flow, 2639–2652.
        /// </summary>
        public const int ExpectACallWithin = 2639;
        public const int IncorrectCodeEntered = 2644;
        public const int CheckAgainTheSMSCode = 2645;
        public const int DigitsenteredIncorrectly = 2646;
        public const int WeMadeAnotherCall = 2647;
        public const int ServiceWithTheEnteredDetailsIsAvailable = 2652;
        
        /// <summary>
        /// Новый клиент (для владельца кошелька)
        /// </summary>
        public const int NewClient = 2187;
        
        /// <summary>
        /// Оплатить
        /// </summary>
        public const int Pay = 2740;
        
        /// <summary>
        /// Header ids for the multiple-services page. The data keys in UdisKeys name the same green
        /// and sub headers.
        /// </summary>
        public const int MultipleServicesShowGreenHeader = 2601;
        public const int MultipleServicesShowSubHeader = 2602;
        public const int PaymentsCount = 2679;
        /// <summary>
        /// Превышено максимальное количество платежей по единичному счету в одном платежном поручении!
        /// </summary>
        public const int CountCommonCategoryLimitExceeded = 2766;
        /// <summary>
        /// Превышена максимальная сумма платежей по единичному счету в одном платежном поручении!
        /// </summary>
        public const int AmountCommonCategoryLimitExceeded = 2767;
        /// <summary>
        /// Each prompt is paired with its detailed description: 2786↔2789, 2787↔2790, 2788↔2791.
        /// </summary>
        public const int EnterPersonalAccountNumber = 2786;
        public const int EnterPersonalAccountNumberDetailedDescription = 2789;
        public const int EICCode = 2787;
        public const int EICCodeDetailedDescription = 2790;
        public const int EnterLastName = 2788;
        public const int EnterLastNameDetailedDescription = 2791;

        /// <summary>
        /// Generic failure text for a check step.
        /// </summary>
        public const int SomethingWentWrongDuringTheCheck = 2520;

        /// <summary>
        /// Невозможно выдать такую сумму
        /// </summary>
        public const int ItIsNotPossibleToIssueThisAmount = 2532;

        /// <summary>
        /// Валидатор не поддерживает выплаты
        /// </summary>
        public const int ValidatorDoesNotSupportPayout = 2765;

        /// <summary>
        /// Сервис не поддерживает выплаты
        /// </summary>
        public const int ServiceDoesNotSupportPayout = 2833;
        /// <summary>
        /// Ids for the questionnaire share prompt and its push header.
        /// </summary>
        public const int ShareMonoQuestionnaire = 2782;
        public const int MonoQuestionnairePushHeader = 2818;

        /// <summary>
        /// Данный способ оплаты недоступен для совершения данной операции
        /// </summary>
        public const int PaymentIsNotAllowed = 2831;

        /// <summary>
        /// Произошла неизвестная ошибка! Свяжитесь с оператором!
        /// </summary>
        public const int UnknownError = 2827;

        /// <summary>
        /// Выдача наличных недоступна для операции {0} {1}
        /// </summary>
        public const int CashWithdrawalIsNotAvailable = 2828;

        /// <summary>
        /// Доступные номинала банкнот, для выдачи
        /// </summary>
        public const int AvailableBanknoteDenominationsForIssuance = 2829;

        /// <summary>
        /// Операция была отменена на стороне банка. Свяжитесь с оператором.
        /// </summary>
        public const int OperationWasCanceledByBank = 2830;

        /// <summary>
        /// POS - термин невозможен
        /// </summary>
        public const int POSTerminalIsNotAvailable = 2834;

        /// <summary>
        /// Выдача наличных временно недоступна, попробуйте изменить способ оплаты или свяжитесь с оператором
        /// </summary>
        public const int CashWithdrawalsTemporarilyUnavailable = 2839;

        /// <summary>
        /// Операция не была проверенна
        /// </summary>
        public const int NeedConfirmVerificationMessage = 2840;

        /// <summary>
        /// Данные верификации не совпадают
        /// </summary>
        public const int VerificationDataDoesNotMatch = 2867;

        /// <summary>
        /// Некорректный ИНН плательщика
        /// </summary>
        public const int IncorrectPayerInn = 2877;

        /// <summary>
        /// Некорректный ОКПО получателя
        /// </summary>
        public const int IncorrectDestOKPO = 2878;

        /// <summary>
        /// Всё еще ждёте код из Telegram?
        /// </summary>
        public const int StillWaitingForACodeFromTelegram = 2888;

        /// <summary>
        /// Всё еще ждёте код из Telegram?
        /// </summary>
        public const string StillWaitingForACodeFromTelegramDefault = "Ще очікуєте код з Telegram?";

        /// <summary>
        /// Открыть FTP
        /// </summary>
        public const int OpenFtp = 0;

        /// <summary>
        /// Открыть FTP
        /// </summary>
        public const string OpenFtpDefault = "Відкрити FTP";

        /// <summary>
        /// Внутренний паспорт не найден
        /// </summary>
        public const int DiiaInternalPasspontNotFound = 2942;

        /// <summary>
        /// Не удалось получить документы
        /// </summary>
        public const int FailedToReceiveDocuments = 2943;

        /// <summary>
        /// Верификация временно недоступна, повторите попытку позже
        /// </summary>
        public const int VerificationUnavailablePleaseTryAgainLater = 2944;

        /// <summary>
        /// Ваш лимит на сегодня исчерпан, попробуйте повторить операцию позже
        /// </summary>
        public const int YourLimitForTodayHasBeenReachedPleaseTryAgainLater = 2945;

        /// <summary>
        /// Превышено количество попыток генерации кодов верификации операции
        /// </summary>
        public const int LimitVerificationCodeGenerationAttemptsHasBeenExceeded = 2962;

        /// <summary>
        /// Отмена операции не допустима
        /// </summary>
        public const int PaymentCancellationIsNotAllowed = 2963;

        /// <summary>
        /// Операция возврата не была запущена
        /// </summary>
        public const int RturnWasNotInitiated = 2964;

        /// <summary>
        /// Операция возврата уже подтверждена
        /// </summary>
        public const int RturnHasAlreadyBeenConfirmed = 2965;

        /// <summary>
        /// Превышено количество попыток верификации кода
        /// </summary>
        public const int NumberOfAttemptsToVerifyCodeHasBeenExceeded = 2966;

        /// <summary>
        /// Введенный код не верен
        /// </summary>
        public const int EnteredCodeIsIncorrect = 2967;

        /// <summary>
        /// Непредвиденная ошибка. Пожалуйста, повторите попытку позже
        /// </summary>
        public const int UnexpectedErrorPleaseTryAgainLater = 2968;

        /// <summary>
        /// Введённый номер телефона не совпадает с тем, что был указан в транзакции
        /// </summary>
        public const int EnteredPhoneNumberDoesNotMatchOneInTransaction = 2969;

        /// <summary>
        /// Превышено количество попыток генерации OTP кодов
        /// </summary>
        public const int NumberOfOTPCodeGenerationAttemptsHasBeenExceeded = 2970;

        /// <summary>
        /// Выберите услугу
        /// </summary>
        public const int ChooseAService = 2982;

        /// <summary>
        /// Введите код услуги:
        /// </summary>
        public const int EnterTheServiceCode = 2983;
        /// <summary>
        /// Инкассация недоступна
        /// </summary>
        public const int EncashmentIsNotPossible = 2991;
      
        /// <summary>
        /// Инкассация недоступна, нет соединения с купюроприемником!
        /// </summary>
        public const int EncashmentIsNotPossibleNoConnection = 2992;
        
        /// <summary>
        /// Ошибка передачи информации об операции инкассации
        /// </summary>
        public const int BillMoveError = 2993;
    }
}
