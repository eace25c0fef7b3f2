namespace Garvifen.BusinessObjects.WatchDog
{
	/// <summary>
	/// Keys for the watchdog argument set; the string values are matched as given, so renaming one
	/// breaks lookups.
	/// </summary>
	public static class ArgsKeys
	{
		public const string ApplicationUrl = "ApplicationUrl";
		public const string ClickOnceWaitingTime = "ClickOnceWaitingTime";
		public const string ClickOnceApplicationPublicTokenKey = "ClickOnceApplicationPublicTokenKey";
		public const string NeedRestartDispatcher = "NeedRestartDispatcher";
		/// <summary>
		/// Unlike the other keys, this value is snake_case and differs from the constant name.
		/// </summary>
		public const string CmdCommandStr = "cmd_command_str";
	}
}
