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
	}
}
