namespace SettingsConfig.Sections
{
  /// <summary>
  /// Service statistics; ServicesStatisticSendInterval is in minutes.
  /// </summary>
  public class StatisticsSettings
  {
    public bool EnableServicesStatistic { get; set; }
    public int ServicesStatisticSendInterval { get; set; } = 60;
  }

  public class ServiceMenuSettings
  {
    public bool UsePopUpForConfirmExitFromServiceMenu { get; set; }
  }
}
