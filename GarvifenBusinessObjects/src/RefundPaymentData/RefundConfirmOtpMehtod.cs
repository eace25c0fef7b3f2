namespace Garvifen.BusinessObjects.RefundPaymentData
{
	/// <summary>
	/// Values are explicit from 1; Unknown stays 0 so an unset field reads as Unknown.
	/// </summary>
	public enum RefundConfirmOtpMehtod
	{
		Unknown = 0,

		Sms = 1,

		Call = 2,

		IvrCall = 3,

		TelegramCode = 4,
	}
}
