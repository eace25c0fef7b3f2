using System;

namespace Garvifen.BusinessObjects.Statistic
{
	/// <summary>
	/// Bit flags, so an entry and its validation error can be stored together, for example
	/// FromSearch | ErrorValidate is 130.
	/// </summary>
	[Flags]
	public enum ServiceStatisticType
	{
		FromMainMenu = 1,
		FromSearch = 2,
		FromTopButton = 4,
		FromBigButton = 8,
		FromNewServices = 16,
		ErrorValidateStatusCode = 32,
		ErrorValidateCommunication = 64,
		ErrorValidate = 128,
	}
}
