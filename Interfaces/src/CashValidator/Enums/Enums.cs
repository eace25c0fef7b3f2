using System;

namespace Interfaces.CashValidator.Enums
{
    /// <summary>
    /// UNK is zero, so a default or unset value reads as unknown; MAX closes the list and is not a
    /// real currency.
    /// </summary>
    public enum ValidatorCurrency
    {
        UNK = 0,
        UAH,
        RUR,
        USD,
        EUR,
        MAX
    }

    /// <summary>
    /// Flags: values are single bits so they can be combined; Auto ORs every bit and should stay in
    /// step when a device type is added.
    /// </summary>
    [Flags]
    public enum Validators
    {
        ITL = 0x0001,
        CashCode = 0x0002,
        CashFlow = 0x0004,
        JCM = 0x0008,
        Safe = 0x0010,
        Payout = 0x0020,
        Auto = ITL | CashCode | CashFlow | JCM | Safe | Payout
    }

    public enum ValidatorState
    {
        #region Interim States

        /// <summary>
        /// Ranges: 0x10 to 0x1C interim and normal, 0x41 to 0x47 error or failure, 0x80 and up
        /// one-off event responses. A new value belongs in the range of its kind.
        /// </summary>
        Undefined = 0x00,
        PowerUp = 0x10,
        PowerUpWithBillInValidator = 0x11,
        PowerUpWithBillInStacker = 0x12,

        #endregion

        #region Normal States

        Initialize = 0x13,
        Idling = 0x14,
        Accepting = 0x15,
        /// <summary>
        /// 0x16 is not used.
        /// </summary>
        Stacking = 0x17,
        Returning = 0x18,
        Disabled = 0x19,
        Holding = 0x1A,
        Busy = 0x1B,
        Rejecting = 0x1C,

        #endregion

        #region Error or Failure States

        CassetteFull = 0x41,
        CassetteRemoved = 0x42,
        ValidatorJammed = 0x43,
        BillJammed = 0x44,
        Cheated = 0x45,
        Pause = 0x46,
        Failure = 0x47,

        #endregion

        #region Event Response

        Escrow = 0x80,
        BillStacked = 0x81,
        BillReturned = 0x82,
        Dispensing = 0x83,
        Dispensed = 0x84,
        HopperJammed = 0x85,
        Halted = 0x86,
        Timeout = 0x87,
        IncompletePayout = 0x88,
        Emptying = 0x89,
        Emptied = 0x8A,
        SmartEmptying = 0x8B,
        SmartEmptied = 0x8C,
        NoteStored = 0x8D,
        NotePathOpen = 0x8E,
        Floating = 0x8F,
        Floated = 0x90,
        IncompleteFloat = 0x91,
        NoteHeldInBezel = 0x92,
        JamRecovery = 0x93,
        ErrorDuringPayout = 0x94,
        NoteIntoStoreAtReset = 0x95,
        NoteIntoStackerAtReset = 0x96,
        NoteDispensedAtReset = 0x97,
        /// <summary>
        /// NotRespond sits among the event responses at 0x98 though it stands for a missing reply.
        /// </summary>
        NotRespond = 0x98, // Не отвечает
        BillTransferedToStacker = 0x99,

        #endregion

        // Names ClientServiceContext uses for the states above.
        Ready = Idling,
        BillStacking = Stacking,
        HoldingBill = Holding,
        Unitialized = Undefined,
    }

    /// <summary>
    /// Extended ITL error code for programm.
    /// STATUS_OK and STATUS_ERROR has no equaled definition
    /// in itlib.h while all others are equal to ICITL_*.
    /// </summary>
    public enum ValidatorStatusCode
    {
        // no errors of any sort. It's a bit dull error status, isn't it? 
        // It doesn't make it less useful, though.       
        STATUS_OK = (0),  

        //  an unknown error happened. Transport layer failed to send the packet,
        // or receive it, or something else of the sort. The point is,
        STATUS_ERROR = (1000), 

        // serial port could not have been opened for some reason, 
        // or ICTransport plugin was unable to open its transport.
        STATUS_OPEN_ERROR = (1001), 

        // transport layer was unable to read for some reason... 
        // and downright didn't. 
        // Link failed, connection failed, timeouts, you name it.
        STATUS_READ_ERROR = (1002), 

        // transport layer could not send the specified ammount of bytes. 
        // Serial port failure, concurrency problem, something like that.
        STATUS_WRITE_ERROR = (1003), 

        // callback could not initiate anything for some reason. 
        // Bill table file missing, serial device not found: the usual.        
        STATUS_NOT_FOUND = (1004), 

        // timeout struck while attempting to perform its business. 
        // For whatever reason.
        STATUS_TIMEOUT = (1010), 

        // syntax or any other protocol-communication-specific. 
        // Something went wrong while trying to create an ITL packet,
        // or while reading it -- or while acting upon its contents.
        STATUS_SYNTAX_ERROR = (1020), 

        // damned 16-bit checksump didn't match, shifty as he is. 
        // So I ask you very kindly... 
        // Who the bloody hell tampered with it?
        STATUS_CRC_ERROR = (1030), 

        // arguments don't fit. Go figure.
        STATUS_INVALID_PARAM = (1040)
    }

    /// <summary>
    /// Codes from different device families share this enum: 0x50 to 0x5F, Jcm values from 0xA2,
    /// and small values 0x01 to 0x0D. Undefined is zero, so PayoutFlapSensor at 0x01 is the lowest
    /// real failure.
    /// </summary>
    public enum ValidatorFailureCode
    {
        Undefined = 0x00,
        StackMotor = 0x50, // Ошибка при перемещении стекера на выход. 
        TranspMotorSpeed = 0x51, // Ошибка скорости транспортных движков 
        TranspMotor = 0x52, // Ошибка транспортных движков 
        AlignMotor = 0x53, //Ошибка движка выравнивая 
        CassetteStatus = 0x54, //Касета переполнена или не установлена
        OpticSensor = 0x55, //Неисправность оптических датчиков
        MagneticSensor = 0x56, //Неисправность магнитных датчиков 
        CapacitanceSensor = 0x5F, //Неисправность емкостного датчика

        JcmStackMotor = 0xA2,
        JcmTranspMotorSpeed = 0xA5,
        JcmTranspMotor = 0xA6,
        JcmCashbox = 0xAB,
        JcmValidatorRemoved = 0xAF,
        JcmBootRom = 0xB0,
        JcmExternalRom = 0xB1,
        JcmRom = 0xB2,
        JcmExternalRomWriting = 0xB3,

        PayoutFlapSensor = 0x01,
        ExitSensor = 0x02,
        Coil1Sensor = 0x03,
        Coil2Sensor = 0x04,
        UnitNotInitialised = 0x05,
        ChecksumError = 0x06,
        RecalibrationByCommandRequired = 0x07,
        MotorOptoSlot1Error = 0x08,
        MotorOptoSlot2Error = 0x09,
        ExitSensorError2 = 0x0D,
        /// <summary>
        /// Max takes the next value after 0x0D and is not itself a failure.
        /// </summary>
        Max
    }

    /// <summary>
    /// Several groups with their own ranges: 0x01 to 0x1A, 0x60 to 0x6D, 0x71 to 0x7E and 0x92 to
    /// 0x95. Values without explicit numbers count on from the last set one, so inserting a member
    /// moves those after it.
    /// </summary>
    public enum ValidatorRejectCode
    {
        NoteAccepted = 0x00, // INFO: Купюра передана (колбэка EVENT_BILL_ESCROW положена для купюры в этом случае не вызовется)       

        // Rejecting note messages
        NoteLengthIncorrect = 0x01,
        InvalidNote = 0x02, // NoteFeatureCheckFail
        InvalidNote1 = 0x03, // NoteTransportSpeedCheckFail
        InvalidNote2 = 0x04, // NoteIdentificationFail
        InvalidNote3 = 0x05, // NoteVerificationFail
        ChannelInhibited = 0x06, // NoteChannelPositionInhibited
        SecondNoteInsertedDuringRead = 0x07,
        HostRejectedNote = 0x08,
        InvalidNote4 = 0x09,
        InvalidNoteRead0 = 0x0A,
        NoteTooLong = 0x0B,
        ValidatorDisabled = 0x0C,
        MechanismSlowOrStalled = 0x0D,
        StrimAttempt = 0x0E,
        FraudChannelReject = 0x0F,
        NoNotesInserted = 0x10,
        InvalidNoteRead = 0x11, // NoteBarCodeRead
        TwistedNoteDetected = 0x12,
        EscrowTimeOut = 0x13, // EscrowPositionTimeOut
        BarCodeScanFail = 0x14, // BarCodeScanFail
        InvalidNoteRead1 = 0x15, // NoteFeatureCheckFail2
        InvalidNoteRead2 = 0x16, // NoteTransportSpeedCheckFail2
        InvalidNoteRead3 = 0x17, // NoteIdentificationFail2
        InvalidNoteRead4 = 0x18, // NoteVerificationFail2
        IncorrectNoteWidth = 0x19, //Некорректная ширина купюры
        NoteTooShort = 0x1A,

        InsertionError = 0x71, // 1-я расшифровка
        MagneticPatternError = 0x72, // 2-я расшифровка
        SensorDetectedSomething = 0x73, // 3-я расшифровка
        DataAmplitudeError = 0x74, // 4-я расшифровка
        FeedError = 0x75,       
        DenominationAssessingError = 0x76, // В основном купюра не была опознана
        PhotoPatternError = 0x77, // Заметое расхождение на оптике
        PhotoLevelError = 0x78, // Низкая чувствительность оптики, практически незаметные расхождения
        BillWasDisabled = 0x79, // Купюра была определена как не разрешенная, из-за не установленной настройки
        Reserved = 0x7A,
        OperationError = 0x7B, // На оптике что-то сноображает
        ABillWasDetectedAtTheWrongTime = 0x7C,
        LengthError = 0x7D, //Слишком короткая или длинная купюра
        ColorPatternError = 0x7E,
        
        Insertion = 0x60,
        Magnetic,
        Remained,
        Multiplying,
        Conveying,
        Identification,
        Verification,
        Optic,
        Inhibit,
        Capacity,
        Operation,
        /// <summary>
        /// Explicitly 0x6C, the value the preceding members count up to, so Uv is 0x6D.
        /// </summary>
        Length = 0x6C,
        Uv,

        Barcode = 0x92, // Ошибка
        BarcodeData, // Error
        BarcodeStart, // Error
        BarcodeStop, // Error

        /// <summary>
        /// Max is set by hand to 0x96, one past BarcodeStop; keep it in step if the barcode group
        /// grows.
        /// </summary>
        Max = 0x96
    }

    /// <summary>
    /// NoError is zero, so a default errorCode means success.
    /// </summary>
    public enum PayoutAmountErrorCode
    {
        NoError = 0,
        NotEnoughValueInDevice,
        CannotPayExactAmount,
        DeviceBusy,
        DeviceDisabled
    }
}
