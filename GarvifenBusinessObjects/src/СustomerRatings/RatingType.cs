namespace Garvifen.BusinessObjects.СustomerRatings
{
	/// <summary>
	/// Values start at 1, so 0 is not a valid rating type.
	/// </summary>
	public enum RatingType
	{
		TerminalPerformance = 1,
		СleanlinessOfTerminal = 2,
	}
}
