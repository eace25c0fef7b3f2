using System;
using System.Xml.Serialization;

namespace SettingsConfig.Sections
{
  /// <summary>
  /// Which peripherals the kiosk uses and how; the server's DeviceConfiguration carries the same
  /// names.
  /// </summary>
  public class DeviceSettings
  {
    public string DispenserType { get; set; }
    public string DispenserPort { get; set; }
    public string CardReaderUrl { get; set; }
    public bool UseNfcReader { get; set; }
    public bool UseCoinAcceptor { get; set; }
    public bool UseBarcodeScanner { get; set; }
    public string BarcodeReaderPort { get; set; }
    public bool UsePosTerminal { get; set; }
    public bool EnablePosLogs { get; set; }
    public bool EnableAutoSettlement { get; set; }
    public int AutoSettlementPeriodMinutes { get; set; }
    public int WaitOperationTimeoutSeconds { get; set; }
    [XmlIgnore]
    public TimeSpan AutoSettlementTime { get; set; }

    /// <summary>
    /// AutoSettlementTime as XmlSerializer stores it ("hh:mm:ss"); TimeSpan itself is written empty.
    /// </summary>
    [XmlElement("AutoSettlementTime")]
    public string AutoSettlementTimeText
    {
      get { return AutoSettlementTime.ToString(); }
      set { AutoSettlementTime = TimeSpan.Parse(value); }
    }
    public int PosCommandDelayMilliseconds { get; set; }
  }
}
