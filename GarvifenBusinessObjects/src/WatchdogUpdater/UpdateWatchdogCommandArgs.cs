namespace Garvifen.BusinessObjects.WatchdogUpdater
{
    /// <summary>
    /// Arguments of the server's "update the watchdog" command (JSON): where to install it from on
    /// Windows XP and on later Windows, and how long to wait for the installer, in seconds.
    /// </summary>
    public class UpdateWatchdogCommandArgs
    {
        public string WinXpInstallUrl { get; set; }
        public string WinInstallUrl { get; set; }
        public int? WaitTime { get; set; }
    }
}
