namespace Garvifen.BusinessObjects.Payouts
{
	/// <summary>
	/// Members after MoveToStackerFromPayout take implicit values 2, 3 and 4, so inserting a member
	/// shifts every later value.
	/// </summary>
	public enum BillMoveType
    {
		Unknown = 0,
		MoveToStackerFromPayout = 1,
		MoveToStackerFromPayoutDuringEncash,
		MoveToStackerFromPayoutDuringEmptyCass,
		MovedToStackerDuringCommand,
		Moved,
	}
}
