/*
 * Storage key names kept as constants, each equal to its identifier, so every lookup uses one
 * spelling.
 */
namespace LocalStorage.StorageMembers.Hrlpers
{
    public static class StorageKeys
    {
        public const string LastExitCode = "LastExitCode";
        public const string LastBackupSettingsTime = "LastBackupSettingsTime";
        public const string SettingsBackup = "SettingsBackup";
    }
}
