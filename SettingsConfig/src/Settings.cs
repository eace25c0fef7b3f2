using SettingsConfig.Sections;

namespace SettingsConfig
{
  /// <summary>
  /// The settings root, as stored in the settings file.
  /// </summary>
  public class Settings
  {
    public NetworkSettings NetworkSettings { get; set; } = new NetworkSettings();
    public LoggerSettings LoggerSettings { get; set; } = new LoggerSettings();
    public ValidatorSettings ValidatorSettings { get; set; } = new ValidatorSettings();
    public UISettings UISettings { get; set; } = new UISettings();
    public DeviceSettings DeviceSettings { get; set; } = new DeviceSettings();
    public PrintersSettings PrintersSettings { get; set; } = new PrintersSettings();
    public PaymentsSettings PaymentsSettings { get; set; } = new PaymentsSettings();
    public StatisticsSettings StatisticsSettings { get; set; } = new StatisticsSettings();
    public BarcodeReaderSettings BarcodeReaderSettings { get; set; } = new BarcodeReaderSettings();
    public ServiceMenuSettings ServiceMenuSettings { get; set; } = new ServiceMenuSettings();
    public SystemTaskSettings SystemTaskSettings { get; set; } = new SystemTaskSettings();
    public ImageCacheSettings ImageCacheSettings { get; set; } = new ImageCacheSettings();
  }
}
