namespace Garvifen.BusinessObjects.Printers
{
	/// <summary>
	/// Values are explicit, so a new printer kind should take the next free number instead of
	/// renumbering.
	/// </summary>
	public enum PrinterType
	{
		Unknown = 0,
		FlowPrinter = 1,
		Citizen = 2,
		Custom = 3,
		Fujitsu = 4,
		FujitsuDriver = 5,
		Hwasung = 6,
		Epson = 7,
		Star = 8,
		Swecoin = 9,
		Unisystem = 10,
		Winspu = 11,
		WindowsPrinter = 12,
		Seika = 13,
		Eclipse = 14,
		Zebra = 15,
    }
}
