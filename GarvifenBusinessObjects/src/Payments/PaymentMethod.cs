using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Payments
{
    /// <summary>
    /// Способ платежа
    /// Из таблицы PAY_METODS_TYPES
    /// </summary>
    /// 
    [DataContract(Name = "PaymentMethod", Namespace = "")]
    public enum PaymentMethod
    {
        /// <summary>
        /// Не указан (00)
        /// </summary>
        [EnumMember]
        NotSpecified = 0,

        /// <summary>
        /// Наличные (01)
        /// </summary> 
        [EnumMember]
        Cash = 1,

        /// <summary>
        /// Расчетные счета (02)
        /// </summary>
        [EnumMember]
        Cashless = 2,

        /// <summary>
        /// Карты ОТП (03)
        /// </summary>
        [EnumMember]
        OtpCard = 3,

        /// <summary>
        /// Карты Рус-Банка (04)
        /// </summary>
        [EnumMember]
        BisCard = 4,

        /// <summary>
        /// QR-код (05)
        /// </summary>
        [EnumMember]
        Qr = 5,

        /// <summary>
        /// Карта TAS (06)
        /// </summary>
        [EnumMember]
        TasLink = 6,

        /// <summary>
        /// QR Сити24 (07)
        /// </summary>
        [EnumMember]
        City24Qr = 7,

        /// <summary>
        /// MasterPass (08)
        /// </summary>
        [EnumMember]
        MasterPass = 8,

        /// <summary>
        /// POS-терминал (09)
        /// </summary>
        [EnumMember]
        Pos = 9,

        /// <summary>
        /// Платон (10)
        /// </summary>
        [EnumMember]
        Platon = 10,

        /// <summary>
        /// LiqPay QR (11)
        /// </summary>
        [EnumMember]
        LiqPayQr = 11,

        /// <summary>
        /// POS - терминал 2 (12)
        /// </summary>
        [EnumMember]
        Pos2 = 12,

        /// <summary>
        /// TasLink C2C(13)
        /// </summary>
        [EnumMember]
        TasLinkC2C = 13,

        /// <summary>
        /// TAS карта с холдами (14)
        /// </summary>
        [EnumMember]
        TasHold = 14,

        /// <summary>
        /// Пос Восток (15)
        /// </summary>
        [EnumMember]
        PosVostok = 15,

        /// <summary>
        /// Платон по реквизитам (16)
        /// </summary>
        [EnumMember]
        PlatonC2A = 16,

        /// <summary>
        /// Пос Verifone (17)
        /// </summary>
        [EnumMember]
        PosVerifone = 17,

        /// <summary>
        /// Tranzzo (18)
        /// </summary>
        [EnumMember]
        Tranzzo = 18,

        /// <summary>
        /// Пакс (19)
        /// </summary>
        [EnumMember]
        PAX = 19,

        /// <summary>
        /// Пакс Ibox (21)
        /// </summary>
        [EnumMember]
        PAXIbox = 21,

        /// <summary>
        /// Платежи через UPC (23)
        /// </summary>
        [EnumMember]
        Upc = 23,

        /// <summary>
        /// Платежи Сити24 по карте (24)
        /// </summary>
        [EnumMember]
        City24Card = 24,
        
        /// <summary>
        /// Денежный перевод (25)
        /// </summary>
        [EnumMember]
        MoneyTransfers = 25,

        /// <summary>
        /// Тестовый (26)
        /// </summary>
        [EnumMember]
        MockNcp = 26,

        /// <summary>
        /// MonobankCashout via Genesis (32)
        /// </summary>
        [EnumMember]
        MonoCashoutViaGenesis = 32,

        /// <summary>
        /// TasLinkCashout via Genesis (34)
        /// </summary>
        [EnumMember]
        TasLinkCashoutViaGenesis = 34,

        /// <summary>
        /// Prozora (35)
        /// </summary>
        [EnumMember]
        Prozora = 35,

        /// <summary>
        /// MonobankQRAcquiring (37)
        /// </summary>
        [EnumMember]
        MonoQrAcquiring = 37,

        /// <summary>
        /// МТБанк C2A (63)
        /// </summary>
        [EnumMember]
        MtbC2A = 63,

        /// <summary>
        /// МТБанк E-Com (64)
        /// </summary>
        [EnumMember]
        MtbEcom = 64,

        /// <summary>
        /// Сити24 (Next) (80)
        /// </summary>
        [EnumMember]
        City24Next = 80,

        /// <summary>
        /// Sense (84)
        /// </summary>
        [EnumMember]
        Sense = 84,

        /// <summary>
        /// Sense c2a (85)
        /// </summary>
        [EnumMember]
        SenseC2A = 85,

        /// <summary>
        /// BKD (86)
        /// </summary>
        [EnumMember]
        BKD = 86
    }
}
