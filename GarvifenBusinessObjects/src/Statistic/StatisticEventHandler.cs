namespace Garvifen.BusinessObjects.Statistic
{
	/// <summary>
	/// Signature for handlers receiving statistic events, following the usual sender and event-args
	/// pattern.
	/// </summary>
	public delegate void StatisticEventHandler(object sender, StatisticEventArgs e);
}
