namespace Interfaces.Event
{
    /// <summary>
    /// Codes are grouped by hundreds per source, for example 100s for the validator and 200s for
    /// the printer; the values are sent and stored, so never renumber them.
    /// </summary>
    public enum EventCode
    {
        ValidatorOnline = 100,
        ValidatorNotFound = 101,
        ValidatorCassetteRemoved = 102,
        ValidatorBillJammedInValidator = 103,
        ValidatorBillJammedInCassette = 104,
        ValidatorCassetteFull = 105,
        ValidatorPowerUp = 106,
        ValidatorBusy = 107,
        ValidatorFailure = 108,
        ValidatorSoftwareError = 109,
        ValidatorNonRespond = 110,
        ValidatorSecureModeOn = 111,
        ValidatorSecureModeOff = 112,
        ValidatorOnCheated = 113,
        ValidatorEscrow = 114,
        ValidatorOnBillStacked = 115,
        ValidatorOnReturned = 116,
        ValidatorOnBillMoveToStackerFromPayoutDuringEmptyCass = 117,
        /// <summary>
        /// Validator codes from 113 to 118 report what happened to each bill.
        /// </summary>
        ValidatorOnBillMovedToStackerDuringCommand = 118,

        PrinterOnline = 200,
        PrinterNotFound = 201,
        PrinterPaperNearEnd = 202,
        PrinterPaperOut = 203,
        PrinterCoverOpen = 204,
        PrinterCutterError = 205,
        PrinterPresenterError = 206,
        PrinterUnrecoverableError = 207,
        PrinterAutoRecoveryError = 208,
        PrinterSoftwareError = 209,
        PrinterStatusUnknown = 210,
        PrinterPrintedCheck = 211,

        ModemSignalQuality = 300,
        /// <summary>
        /// 301 is not used.
        /// </summary>
        ModemInterfaceChanged = 302,

        PlayerEnabled = 400,
        PlayerDisabled = 401,
        PlayerMissingFiles = 402,
        PlayerSecondScreenNotFound = 403,

        /// <summary>
        /// 404 falls in the player block even though it is about advertising.
        /// </summary>
        AdvertisementShown = 404,

        WebUrlAddressOnline = 500,
        WebUrlAddressOffline = 501,

        SecurityOn = 600,
        SecurityDeviceNotfound = 601,
        SecurityOff = 602,
        SecurityDoorOpen = 603,
        SecurityDoorHacked = 604,
        SecuritySabotage = 605,
        SecurityTempAlarm = 606,
        SecurityFloodAlarm = 607,
        SecurityHangAlarm = 608,

        /// <summary>
        /// Software codes start at 709.
        /// </summary>
        SoftwareAuthorization = 709,
        SoftwareCertificate = 710,
        SoftwareException = 711,
        SoftwareNoFreeSpace = 712,
        SoftwareAuthorizationFailure = 713,
        SoftwareAuthorizationBlocked = 714,
        SoftwareAuthorizationUnlocked = 715,
        CasetteCapacityChanged = 716,

        DataBaseError = 800,
        DataBaseIsInitialized = 801,
        DataBaseCracking = 802,
        DataBaseSetPassword = 803,
        DataBaseChangePassword = 804,
        DataBaseCreated = 805,

        /// <summary>
        /// Код события выполнения аппаратного теста
        /// </summary>
        HardwareTestSuccessful = 900,
        /// <summary>
        /// Код события замены оборудования
        /// </summary>
        ReplacementOfEquipment = 901,
        /// <summary>
        /// Код события прохождения технического осмотра
        /// </summary>
        TechnicalInspection = 902,

        /// <summary>
        /// 1004 and 1005 are POS settlement codes placed among device codes; 1006 comes after them
        /// in the list but keeps its own number.
        /// </summary>
        DeviceOnline = 1000,
        DeviceNotFound = 1001,
        DeviceNotAvailable = 1002,
        DeviceConnectionInterfaceChanged = 1003,
        DeviceSerialChanged = 1006,
        PosSettlementPerformed = 1004,
        PosSettlementFailed = 1005,
        DevicePingOk=1007,
        DevicePingFailed=1008,

        /// <summary>
        /// 1100 is not used.
        /// </summary>
        NFCReadedCard = 1101,

        LanguageChanged = 1200,

        SettingsMigrationFailed = 1300,

        /// <summary>
        /// Сигнал о том что монитор не подключен, когда это первый монитор
        /// </summary>
        DisplayNotFound = 1400,

        /// <summary>
        /// Сигнал о том что обнаружен первый монитор
        /// </summary>
        DisplayFound = 1401,

        /// <summary>
        /// Сигнал о том что монитор отключен
        /// </summary>
        DisplayDisconnected = 1402,

        /// <summary>
        /// Сигнал о том что монитор подключен но ошибка при показе окна
        /// </summary>
        DisplayConnected = 1403,

        /// <summary>
        /// Сигнал о том что монитор подключен и количество подключенных мониторов
        /// </summary>
        DisplayCount = 1404,

        /// <summary>
        /// Смена skin-а терминала.
        /// </summary>
        SkinChanged = 1500,

        /// <summary>
        /// Codes from 1600 up cover service images.
        /// </summary>
        ServiceImageNotLoaded = 1600,

        ServiceImagesFilesNotFound = 1601,

        ServiceButtonImageNotLoaded = 1602,

        ServiceButtonImageFilesNotFound = 1603,

        OverrideServiceNotFound = 1604,

        PaymentSignFound = 1700,

        PaymentSignNotFound = 1701,

        /// <summary>
        /// The spelling of this name is used as is.
        /// </summary>
        UiTheradIsNotRespoding = 1800,

        UiThreadIsResponsive = 1801,

        TerminalNotOnServicesPage = 1802,

        TerminalOnDefaultPage = 1803,

        /// <summary>
        /// Names the remote controller uses for the members above.
        /// </summary>
        Controller_MultimediaFile = ServiceImageNotLoaded,
        Controller_MultimediaNotFaund = ServiceImagesFilesNotFound,
        PerformKioskReRegister = SoftwareCertificate,
        ReCryptDBSuccess = DataBaseChangePassword,
        ReCryptDBFailed = DataBaseError
    }
}
