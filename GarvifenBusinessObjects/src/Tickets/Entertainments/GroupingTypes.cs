namespace Garvifen.BusinessObjects.Tickets.Entertainments
{
	/// <summary>
	/// GroupingByHour is 0 and so is the default grouping.
	/// </summary>
	public enum GroupingTypes
	{
		GroupingByHour = 0,
		GroupingByDay = 1,
		GroupingAllInOne = 2,
	}
}
