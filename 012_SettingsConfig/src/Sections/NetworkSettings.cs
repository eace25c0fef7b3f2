namespace SettingsConfig.Sections
{
  /// <summary>
  /// Connection settings. ResetConnectionTimeout is in seconds, BalanceCheckInterval in minutes.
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
  }
}
