using System;

namespace Garvifen.BusinessObjects.User
{
	/// <summary>
	/// Bit flags, so a user can be given several tabs at once, for example Encash | Logs is 6.
	/// </summary>
	[Flags]
    public enum ServiceMenuTab
    {
		MainTab = 1,
		Encash = 2,
		Logs = 4,
		Certificate = 8,
		Devices = 16,
		Settings = 32
    }
}
