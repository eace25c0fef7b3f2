using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Garvifen.Lj
{
    /// <summary>
    /// Every path property creates its folder on access while Mode is CreateNotExisting, the
    /// default.
    /// </summary>
    public static class DispatcherPathProvider
    {
        static DispatcherPathProvider()
        {
            Mode = DispatcherPathProviderMode.CreateNotExisting;
        }

        public static string CheckDirectory(string path)
        {
            // Any other mode returns the path unchecked.
            switch (Mode)
            {
                case DispatcherPathProviderMode.CreateNotExisting:
                    if(!Directory.Exists(path))
                        Directory.CreateDirectory(path);
                    break;
                default:
                    break;
            }
            return path;
        }

        public static DispatcherPathProviderMode Mode{get;set;}

        public static string RootFolder
        {
            get
            {
                // Folders sit at the root of the system drive. Every path ends with a backslash so
                // callers can append file names.
                return CheckDirectory(Path.GetPathRoot(string.IsNullOrEmpty(Environment.SystemDirectory) ? Path.DirectorySeparatorChar.ToString() : Environment.SystemDirectory) + @"Dispatcher\");
            }
        }

        public static string RootWatchDogFolder
        {
            get
            {
                return CheckDirectory(Path.GetPathRoot(string.IsNullOrEmpty(Environment.SystemDirectory) ? Path.DirectorySeparatorChar.ToString() : Environment.SystemDirectory) + @"WatchDog\");
            }
        }

        public static string LogFolder
        {
            get
            {
                return CheckDirectory(RootFolder + @"Logs\");
            }
        }

        public static string LogWatchDogFolder
        {
            get
            {
                return CheckDirectory(RootWatchDogFolder + @"Logs\");
            }
        }

        public static string PosLogFolder
        {
            get
            {
                return CheckDirectory(RootFolder + @"Pos\");
            }
        }

        public static string TmpFolder
        {
            get
            {
                return CheckDirectory(RootFolder + @"Tmp\");
            }
        }

        public static string LogPacksFolder
        {
            get
            {
                return CheckDirectory(TmpFolder + @"LogPacks\");
            }
        }

        public static string QueryResultFolder
        {
            get
            {
                return CheckDirectory(TmpFolder + @"QueryResultFolder\");
            }
        }

        public static string FilmFolder
        {
            get
            {
                return CheckDirectory(TmpFolder + @"Films\");
            }
        }

        public static string MediaFolder
        {
            get
            {
                return CheckDirectory(RootFolder + @"Media\");
            }
        }

        public static string AppFolder
        {
            get
            {
                return CheckDirectory(TmpFolder + @"App\");
            }
        }

        public static IEnumerable<string> DispatcherLogFiles
        {
            get
            {
                // Reading LogFolder here already creates the folder in the default mode, so this
                // check returns early only in other modes.
                if(!Directory.Exists(LogFolder))
                    return new string[]{};
                return Directory.GetFiles(LogFolder, @"Dispatcher*.log*");
            }
        }

        public static IEnumerable<string> WatchDogLogFiles
        {
            get
            {
                // Checks and lists LogWatchDogFolder.
                if (!Directory.Exists(LogWatchDogFolder))
                    return new string[] { };
                return Directory.GetFiles(LogWatchDogFolder, @"WatchDog*.log*");
            }
        }

        public static IEnumerable<string> PosLogFiles
        {
            get
            {
                if(!Directory.Exists(PosLogFolder))
                    return new string[]{};
                // Union removes duplicate paths found by both patterns.
                return Directory.GetFiles(PosLogFolder, "*.log*")
                    .Union(Directory.GetFiles(PosLogFolder, "*.txt"));
            }
        }

        /// <summary>
        /// Returns null when the Config folder is absent. The file itself may still not exist.
        /// </summary>
        public static string ConfigFile
        {
            get
            {
                if(!Directory.Exists(RootFolder)) 
                    return null;
                var configFolder = Path.Combine(RootFolder, "Config");
                if(!Directory.Exists(configFolder))
                    return null;
                return Path.Combine(configFolder, "garvifen.config");

            }
        }
    }
}
