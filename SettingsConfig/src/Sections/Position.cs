namespace SettingsConfig.Sections
{
  /// <summary>
  /// Where a monitor stands: above or below the other.
  /// </summary>
  public enum Position
  {
    Top,
    Bottom
  }
}
