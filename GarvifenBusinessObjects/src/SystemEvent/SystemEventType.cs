namespace Garvifen.BusinessObjects.SystemEvent
{
    /// <summary>
    /// Shutdown is 0, so a default value reads as Shutdown.
    /// </summary>
    public enum SystemEventType
    {
		Shutdown = 0,
		Suspend = 1,
		Hibernate = 2,
		LowMemory = 3,
		ScreenTurnOff = 4,
		RebootOnNoClick = 5,
		/// <summary>
		/// The terminal's activity schedule (when it shuts down).
		/// </summary>
		Schedule = 6
	}
}
