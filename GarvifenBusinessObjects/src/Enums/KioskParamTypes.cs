using System.Runtime.Serialization;

namespace Garvifen.BusinessObjects.Enums
{
  /// <summary>
  /// Values are fixed parameter ids with gaps (76–92, 96–120), so each member keeps its explicit
  /// number.
  /// </summary>
  [DataContract(Name = "KioskParamTypes", Namespace = "")]
  public enum KioskParamTypes
  {
    [EnumMember]
    KioskID = 70,
    [EnumMember]
    KioskAddress = 71,
    /// <summary>
    /// Ограничения на сумму наличности при операциях приёма и выдачи (номинал расчитывается из стоимости выбираемой банкноты)
    /// Например 1-2-5-i. Минимальный номинал банкноты= 1, 5 банкнот по 2 грн. Операция выдачи 2i=2грн, 5i=5грн, 8i=10грн
    /// 1-2-5-5-10-10-25-35-100-200-250-i
    /// </summary>
    [EnumMember]
    LimitProfile = 72,
    [EnumMember]
    OuterProfile = 73,
    /// <summary>
    /// Размещение мест приёма наличности
    /// </summary>
    [EnumMember]
    Places = 74,
    [EnumMember]
    BankOfficeCod = 75,
    /// <summary>
    /// PingFrequency and SerialNumber follow at 94 and 95.
    /// </summary>
    [EnumMember]
    DefaultKioskGroup = 93,
    [EnumMember]
    PingFrequency = 94,
    [EnumMember]
    SerialNumber = 95,
    [EnumMember]
    KioskStreettype = 121,
    [EnumMember]
    KioskStreetname = 122,
    [EnumMember]
    KioskHouse = 123,
    [EnumMember]
    KioskOutdoors = 125,
    /// <summary>
    /// Largest id. New parameters need their own explicit number.
    /// </summary>
    [EnumMember]
    CarryingAmount = 130
  }
}
