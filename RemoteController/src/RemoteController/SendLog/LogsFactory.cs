using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Garvifen.Lj;

namespace RemoteController.SendLog
{
    /// <summary>
    /// The parts of the kiosk's log pack: the Windows event logs (System, Application) as CSV,
    /// the settings file, the program's and the POS terminal's log files and the watchdog's log
    /// files. A log file belongs to the range from..to when it was last written at or after from
    /// (when it was begun can't be told from the file system).
    /// </summary>
    public static class LogsFactory
    {
        public static byte[] CreateSystemEventLog(DateTime from, DateTime to)
        {
            return CreateEventLog("System", from, to);
        }

        public static byte[] CreateAppEventLog(DateTime from, DateTime to)
        {
            return CreateEventLog("Application", from, to);
        }

        /// <summary>
        /// The settings file; empty when there is none.
        /// </summary>
        public static byte[] CreateConfig()
        {
            var configFile = DispatcherPathProvider.ConfigFile;
            return configFile != null && File.Exists(configFile) ? ReadShared(configFile) : new byte[0];
        }

        public static IEnumerable<KeyValuePair<string, byte[]>> CreateLogs(DateTime from, DateTime to)
        {
            return ReadFiles(DispatcherPathProvider.DispatcherLogFiles.Concat(DispatcherPathProvider.PosLogFiles), from);
        }

        public static IEnumerable<KeyValuePair<string, byte[]>> CreateWatcDogLogs(DateTime from, DateTime to)
        {
            return ReadFiles(DispatcherPathProvider.WatchDogLogFiles, from);
        }

        /// <summary>
        /// The entries of the named event log in the range, as Mixed.CopySystemJournals writes
        /// them; empty when there are none.
        /// </summary>
        private static byte[] CreateEventLog(string journalName, DateTime from, DateTime to)
        {
            var path = Path.Combine(DispatcherPathProvider.LogPacksFolder, journalName + "_" + Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                Mixed.CopySystemJournals(journalName, path, new DateTimeRange(from, to));
                return File.ReadAllBytes(path);
            }
            finally
            {
                File.Delete(path);
            }
        }

        private static IEnumerable<KeyValuePair<string, byte[]>> ReadFiles(IEnumerable<string> files, DateTime from)
        {
            return files.Where(file => File.GetLastWriteTime(file) >= from)
                .Select(file => new KeyValuePair<string, byte[]>(Path.GetFileName(file), ReadShared(file)))
                .ToList();
        }

        /// <summary>
        /// Reads a file that its writer (the logger) may still hold open.
        /// </summary>
        private static byte[] ReadShared(string path)
        {
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }
}
