namespace Garvifen.BusinessObjects.Files
{
    /// <summary>
    /// Startup is 1, and the members that follow count up implicitly to 2 and 3.
    /// </summary>
    public enum FileChangeSource
    {
        Startup = 1,
        FileModifiedWhileRunning,
        ChangedSettings
    }
}
