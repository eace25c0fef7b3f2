namespace Garvifen.BusinessObjects.Statistic
{
    /// <summary>
    /// Values are not bit flags and skip 3; ObjectSize is 4 and later members count on from 5.
    /// </summary>
    public enum StatisticTypes
    {
        UnrecognizedBills = 1,
		ValidationError = 2,
		ObjectSize = 4,
		// Общие ивенты для Статистики и аналитики по сервисам.
		ServiceEnter = 5,
		BannerEnter = 6,
		BannerDisplay = 7,
		ReturnedBills = 8,
		NewServiceEnter = 9,
		ServiceSearch = 10,
		MultiServiceButton = 11,
		MultiServicePayment = 12,
		// The name ClientServiceContext uses for a service being opened.
		ServiceOpenned = ServiceEnter
	}
}
