using Garvifen.BusinessObjects.SystemEvent;

namespace SettingsConfig.Sections
{
  /// <summary>
  /// The kiosk's scheduled system tasks, such as its activity schedule.
  /// </summary>
  public class SystemTaskSettings
  {
    public SystemTaskSetting[] Settings { get; set; } = new SystemTaskSetting[0];
  }
}
