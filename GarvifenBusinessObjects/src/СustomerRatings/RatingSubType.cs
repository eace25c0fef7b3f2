namespace Garvifen.BusinessObjects.СustomerRatings
{
	/// <summary>
	/// Unknown is 0 and marks an unset subtype.
	/// </summary>
	public enum RatingSubType
	{
		Unknown = 0,
		Binary = 1,
		MultipleChoice = 2,
	}
}
