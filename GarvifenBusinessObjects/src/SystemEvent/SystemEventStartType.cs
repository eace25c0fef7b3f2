namespace Garvifen.BusinessObjects.SystemEvent
{
    /// <summary>
    /// Interval is 0, so an unset start type reads as Interval.
    /// </summary>
    public enum SystemEventStartType
    {
		Interval = 0,
		
		Periodical = 1,
		
		JustInTime = 2,

		OnBoot = 3,

		Disabled = 4,
	}
}
