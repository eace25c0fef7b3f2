using System.Collections.Generic;
using SettingsConfig.PPPSettings;

namespace SettingsConfig.Sections
{
  /// <summary>
  /// Connection settings. ResetConnectionTimeout is in seconds, BalanceCheckInterval in minutes.
  /// TerminalServerAddress is the base address of the terminal server's services (each service
  /// at the base plus its name, e.g. ".../UpdatesService"); GprsSettings are the modem dial-up
  /// profiles by operator (MCC/MNC); IsConfiguredManually leaves the modem's dial-up entry as
  /// it was set up by hand.
  /// </summary>
  public class NetworkSettings
  {
    public int RetryCount { get; set; } = 3;
    public bool EnableRouteUpdating { get; set; }
    public bool EnableModemReset { get; set; }
    public int ResetConnectionTimeout { get; set; } = 30;
    public int BalanceCheckInterval { get; set; } = 60;
    public bool NeedGetPhoneNumberFromOperator { get; set; }
    /// <summary>
    /// The dependency server that DependencyModule downloads missing dependencies from
    /// (DependencyProperties.FTPServerUrl); the default is the code's placeholder address.
    /// </summary>
    public string DependencyServerUrl { get; set; } = "http://download.provider.example/dispatcher/archive/";
    public string TerminalServerAddress { get; set; }
    public bool IsConfiguredManually { get; set; }
    public List<GprsSetting> GprsSettings { get; set; } = new List<GprsSetting>();
  }
}
