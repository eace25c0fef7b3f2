namespace Interfaces.DB.Enums
{
    /// <summary>
    /// Keys of kiosk settings; a key is matched by its name, so renaming a member breaks lookup of
    /// any value already stored under the old name.
    /// </summary>
    public enum KioskPropertyKeys
    {
        /// <summary>
        /// Members carry no explicit numbers, so inserting one in the middle shifts the integer
        /// value of every member after it.
        /// </summary>
        AgreementText,
        AgreementTextWithHyperlink,
        AllowedDomain,
        CasetteCapacity,
        CheckKioskAddress,
        CheckHeader,
        CheckFooter,
        DealerType,
        KioskID,
        OkpoCode,
        PingFrequency,
        RestartFrequency,
        ServicePassword,
        WebUrlAddress,
        WebQueueCharity,
        WorkWithOutCassette,
        HeaderLicense,
        MaxPrintedCheckAmount,
        RestartOccursAt,
        PersonalAreaEnabled,
        AdvertisementEnabled,
        AccountNumber,
        CashSymbol,
        LastOnline,
        PosPaymentMethodId,
        /// <summary>
        /// Блокировать киоск, если серийный ном купюроприемника изменился
        /// </summary>
        BlockKioskOnCashValidatorChange,
        /// <summary>
        /// Блокировать киоск, если не определился (пустой) серийный ном купюроприемника
        /// </summary>
        BlockKioskIfCashValidatorSerialIsEmpty,
        /// <summary>
        /// The spelling of this name is part of the key and must stay as it stands.
        /// </summary>
        DevicePoolingInverval,

        #region Доступные платежные системы
        /// <summary>
        /// Each of these four flags decides whether its payment button is shown on screen.
        /// </summary>
        OtpPaymentMethodButtonEnabled, //отображать ли на кнопку браузер банк ОТП
        City24QrPaymentMethodButtonEnabled, //отображать ли кнопку City24Qr
        MonobankQrPaymentMethodButtonEnabled, //отображать ли кнопку МонобанкQr
        ProzoraNetworkQrPaymentMethodButtonEnabled, //отображать ли кнопку НацПроцессингQr
        #endregion

        /// <summary>
        /// Включить/отключить поллер и вывод информации от ПОС терминали
        /// </summary>
        PollOfPosEnabled,

        /// <summary>
        /// Скрывать сервисы с флагом NEW
        /// </summary>
        HideNewServicesOnMainPage,

        /// <summary>
        /// Skin and SettingAboveSkin work together: the second holds setup content applied on top
        /// of the selected skin.
        /// </summary>
        Skin,

        /// <summary>
        /// Содержимое сетапа для над скином
        /// </summary>
        SettingAboveSkin,

        /// <summary>
        /// Ототбражать ли в компонента CommissionView комиссию,
        /// если не был установлен флаг CalculateCommissionOnClient
        /// </summary>
        ShouldDisplayMinOrFixedCommission,

        /// <summary>
        /// DefaultLanguage and DisabledLanguages feed the language context, which exposes the
        /// disabled list to the screens.
        /// </summary>
        DefaultLanguage,

        /// <summary>
        /// Кнопка отправить по смс на странице платёжной сводки
        /// </summary>
        PaymentSummaryPageSmsButtonEnabled,

        DisabledLanguages,

        /// <summary>
        /// Включить новогодний(зимний) скин
        /// </summary>
        EnableNewYearSkin,
        /// <summary>
        /// Выключить новогодний(зимний) скин
        /// </summary>
        DisableNewYearSkin,
        /// <summary>
        /// Новогодний(зимний) скин от скольки
        /// </summary>
        NewYearSkinFrom,

        /// <summary>
        /// Новогодний(зимний) скин до скольки
        /// </summary>
        NewYearSkinTo,

        /// <summary>
        /// Не блокировать киоск, если серийный номер ПОС-терминала изменился
        /// </summary>
        DoNotBlockKioskOnPosChange,

        /// <summary>
        /// Не учитывать в комиссии фиксированную цену от общей введённой суммы
        /// </summary>
        CommissionForFixedPriceFromTotalCashSumDisabled,

        /// <summary>
        /// Token bin list, refreshed at the rate set by VirtualTokensBinsListUpdateFrequency.
        /// </summary>
        VirtualTokensBinsList,
        SendCardExpirationDateReceivedViaNfcReader,
        /// <summary>
        /// Количество попыток отправки СМС
        /// </summary>
        SMSCodesResendsAmount,
        /// <summary>
        /// C какой задержкой отсылать СМС
        /// </summary>
        SMSSendingTimeout,

        /// <summary>
        /// Код страны для работы маски ввода при верификации телефонного номер, через запятую
        /// </summary>
        PhoneNumberVeificationCodes,
        /// <summary>
        /// Маска для показа сообщения об верификации телефонного номера  
        /// </summary>
        PhoneNumberVeificationMask,
        /// <summary>
        /// Информационные сообщение на странице верификации для кода все стран
        /// </summary>
        PhoneNumberVeificationSMSDisplayPattern,
        /// <summary>
        /// Информационные сообщение на странице верификации для кода неопределенной  страны
        /// </summary>
        PhoneNumberVeificationSMSFullMask,
        /// <summary>
        /// Информационные сообщение на странице верификации для кода определенной страны
        /// </summary>
        PhoneNumberVeificationSMSCompleteMask,
        /// <summary>
        /// Маска для процесса ввода номера 
        /// </summary>
        PhoneNumberVeificationSMSProcessMask,
        /// <summary>
        /// Подсказка при вводе 
        /// </summary>
        PhoneNumberVeificationSMSCueText,

        /// <summary>
        /// Клиент может выбрать идентифицировать себя (для подтверждения платежа) с помощью NFC для ввода кода подтверждения 
        /// </summary>
        AllowClientConfirmationViaNFC,

        /// <summary>
        /// Использовать продвинутый UI для ввода кода
        /// </summary>
        UseAdvancedInputToEnterCode,
        /// <summary>
        /// UseAutoComplete turns the feature on; AutoCompleteDelay sets how long it waits before it
        /// runs.
        /// </summary>
        UseAutoComplete,
        AutoCompleteDelay,

        /// <summary>
        /// The spelling of this name, like the others below, is part of the stored key and must not
        /// be changed.
        /// </summary>
        ClientConfirmationMessagePoollerInterval,

        /// <summary>
        /// Частота вызова функции  GetCallRecallIvr
        /// </summary>
        IvrRecallAmount,

        DisablePaymentBatch,
        DisableNextButtonMessageOnPhoneNumberVerificationPage,

        /// <summary>
        /// Не блокировать киоск, если серийный ном POS-терминала не определился
        /// </summary>
        DoNotBlockKioskIfPosSerialIsEmpty,

        /// <summary>
        /// Stored as an int value.
        /// </summary>
        PushIdentificationTimeout,//type int

        /// <summary>
        /// Stored as an int value.
        /// </summary>
        PushPollingInterval, //type int

        /// <summary>
        /// Stored as a bool value.
        /// </summary>
        UseLastHighestCommission,//type bool
        
        /// <summary>
        /// Only one bill may be used for change when this is set.
        /// </summary>
        OnlyOneBillForChange,

        /// <summary>
        /// Команда GoToServices будет выполнена после выполнения всех команд из списка, вместо перехода после первой поступившей
        /// </summary>
        ForceGoToServicesBeforeAllCommandsAreExecuted,

        /// <summary>
        /// Метод поиска услуги с помощью NFC
        /// Количество текущих искомых (выбранных) типов услуг из списка:
        /// По номеру банковской карты (token)
        /// По номеру телефона карты
        /// По списку услуг, привязанных к банковской карте
        /// Запросы на поиск услуг отправляются одними или несколькими разделёнными запросами
        /// {TokenServiceSearch}, {PhoneNumberServiceSearch}, {BankServiceListSearch}, {TokenAndPhoneNumberServiceSearch}, {All}
        /// </summary>
        ServiceSearchPriorityModeViaNfc,
        /// <summary>
        /// Hide Card Number
        /// </summary>
        HideСardNumber,
        /// <summary>
        /// X-Token
        /// </summary>
        XToken,
        /// <summary>
        /// When set, events are not saved.
        /// </summary>
        DoNotSaveEvents,
        VirtualTokensBinsListUpdateFrequency,
        /// <summary>
        /// The Cyrillic letter in this name is part of the key; retyping it in Latin produces a
        /// different key.
        /// </summary>
        SendСonfigFileToServer,

        /// <summary>
        /// Period during which the light theme is used.
        /// </summary>
        LightThemePeriod,

        QrConfirmCashoutPollingInterval,

        /// <summary>
        /// TerminalWorkSchedule and TerminalWorkScheduleOffset are meant to be read together.
        /// </summary>
        TerminalWorkSchedule,

        TerminalWorkScheduleOffset,

        /// <summary>
        /// Phone code lists per mobile operator, one key for each operator.
        /// </summary>
        LifcellCodes,

        VodafoneCodes,

        KyivstarCodes,

        PeopleNetCodes,

        IntertelecomCodes,

        ThreeMobCodes,

        /// <summary>
        /// Encryption settings for the endpoints.
        /// </summary>
        EndpointsEncryptionSettings,

        BaseKioskComandsToSend,

        CashoutPushInterval,

        EnableTerminalEvaluations,

        /// <summary>
        /// Способы платежей, требующие идентификацию клиента через НЦП
        /// </summary>
        NcpPaymentMethodsWithClientIdentification,

        /// <summary>
        /// Сохранять в истории попадающие купюры после возникновения ошибки 1052
        /// </summary>
        SaveReturnBillHistory,

        /// <summary>
        /// Timeout for a payment batch request.
        /// </summary>
        RequestBatchTimeout,

        CheckInnInBnk,

        WaitNoteStoredTimeout,

        /// <summary>
        /// Telegram and messenger confirmation keys, kept together as a group.
        /// </summary>
        EnableUrlEnumerationOnValidation,
        DisableTelegramBotCnsConfirm,
        ClientIentificationPollingInterval,
        TelegramBotCnsConfirmQrUrl,
        SMSMessengerSendingTimeout,
        TelegramPopUpQrTimeout,
        UsePopupForTelegramBotCnsConfirm,

        // Enables kiosk payment snapshot logging
        EnableLoggingPaymentSnapshot,

        /// <summary>
        /// Refresh timeout for the Diia QR code.
        /// </summary>
        DiiaQrRefreshTimeout,

        /// <summary>
        /// Ftp-сервер, для доступа к папкам, в которые кладутся файлики с обновлениями
        /// </summary>
        DispatcherFtpUrl,

        /// <summary>
        /// url для проверки наличия интернета при рестарте ОС
        /// </summary>
        ModemPingUrl,

        /// <summary>
        /// Свойства, которые не проверять
        /// </summary>
        KioskComparisonIgnoreList,

        /// <summary>
        /// When set, the OS does not reboot after kiosk properties are updated.
        /// </summary>
        DisableOSRebootAfterUpdatingKioskProperties,

        /// <summary>
        /// When "1", card numbers are masked in the interop logs.
        /// </summary>
        HideCardNumberOnInterop,

        /// <summary>
        /// Kiosk data left out when the server's and the kiosk's properties are compared.
        /// </summary>
        Timezone,
        Currency,
        ColourScheme,

        /// <summary>
        /// The name of a skin; while that skin is installed, the server may not change the skin.
        /// </summary>
        BlockChangingSkin,
    }
}
