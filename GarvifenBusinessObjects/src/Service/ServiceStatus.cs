namespace Garvifen.BusinessObjects.Service
{
	/// <summary>
	/// Active is 0, so a default or unset status reads as Active.
	/// </summary>
	public enum ServiceStatus
	{
		Active = 0,

		Disabled = 1,

		PrinterNotWorking = 2,

		ExceededExpirationDate = 3,

		/// <summary>
		/// The dispenser cell the service sells from is empty.
		/// </summary>
		SoldOut = 4,

		// Names ClientServiceContext uses for the states above.
		Available = Active,
		ExpirationDatePassed = ExceededExpirationDate,
	}
}
