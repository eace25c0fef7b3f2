namespace Garvifen.BusinessObjects.Validation
{
	/// <summary>
	/// Completed is 0, so an unset status reads as completed.
	/// </summary>
	public enum ValidationStatus
	{
		Completed = 0,
		/// <summary>
		/// Люди сказали нельзя
		/// </summary>
		Failed = 1,
		/// <summary>
		/// Сервис отвалился
		/// </summary>
		Error = 2
	}
}
