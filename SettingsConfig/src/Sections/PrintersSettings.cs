using System.Collections.Generic;
using Garvifen.BusinessObjects.Printers;
using Gma.QrCodeNet.Encoding;

namespace SettingsConfig.Sections
{
  /// <summary>
  /// How an encashment check is printed.
  /// </summary>
  public enum EncashmentCheckType
  {
    Default
  }

  /// <summary>
  /// Receipt printers and what is printed on them.
  /// </summary>
  public class PrintersSettings
  {
    public int EncashCheckCount { get; set; } = 1;
    public EncashmentCheckType EncashmentCheckType { get; set; }
    public bool UsePrinterManager { get; set; }
    public bool WorkWithoutPrinter { get; set; }
    public ErrorCorrectionLevel QrErrorCorrectionLevel { get; set; } = ErrorCorrectionLevel.M;
    public List<PrinterTypeSettings> Printers { get; set; } = new List<PrinterTypeSettings>();
  }
}
