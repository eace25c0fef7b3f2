namespace Garvifen.BusinessObjects.Tasks
{
	/// <summary>
	/// Values run implicitly from 1 to 10 in declaration order, so reordering changes stored
	/// numbers.
	/// </summary>
	public enum TaskTypes
	{
		SendUsersPlat = 1,
		SendKiosksPlat,
		SendPaymentsPhenix,
		SendPaymentsCityPay,
		SendKiosksBnk,
		SendKiosksFlashPay,
		SendMerchantsFlashPay,
		SendPaymentsFlashPay,
		SendKiosksPayPong,
		SendKiosksWebMoney
	}
}
