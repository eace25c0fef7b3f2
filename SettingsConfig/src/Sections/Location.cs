namespace SettingsConfig.Sections
{
  /// <summary>
  /// Pairs a current and a transition Position.
  /// </summary>
  public class Location
  {
    /// <summary>
    /// These fields are never read; the auto-properties below hold the values.
    /// </summary>
    private Position currentPosition;
    private Position transitionPosition;
    public Position CurrentPosition { get; set; }
    public Position TransitionPosition { get; set; }
    public Location(Position currentPosition, Position transition)
    {
      CurrentPosition = currentPosition;
      TransitionPosition = transition;

    }
  }
}
