/*
 * Holds the paths and settings for the dependency module. The download server URL comes from the
 * settings manager, downloads are cached in a Dispatcher\Dependencies folder on the system drive,
 * and libraries are extracted beside the running application. DependenciesCache maps each
 * dependency name to the files and folders that ClearDependenciesCache may delete.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using SettingsConfig;
using Utilities;

namespace DependencyModule
{
    public static class DependencyProperties
    {
        /// <summary>
        /// Read from settings on every access, so a changed URL applies to the next download.
        /// </summary>
        public static string FTPServerUrl => DependencyManager.Resolve<SettingsManager>().Settings.NetworkSettings.DependencyServerUrl;
        public const string DependenciesCatalog = "Dependencies";
        public const string CipherLibsDir = "CipherLibsV3";
        /// <summary>
        /// SystemDirectory is a drive root such as C:\, giving C:\Dispatcher\Dependencies\.
        /// </summary>
        public static string LocalDirectory { get { return SystemDirectory + $"Dispatcher\\Dependencies\\"; } }
        /// <summary>
        /// When Environment.SystemDirectory is empty, the separator character itself is used, so
        /// the root becomes \.
        /// </summary>
        public static readonly string SystemDirectory = Path.GetPathRoot(string.IsNullOrEmpty(Environment.SystemDirectory) ? Path.DirectorySeparatorChar.ToString() : Environment.SystemDirectory);
        /// <summary>
        /// Reflects the bitness of the process, not of the operating system.
        /// </summary>
        public static bool Is_x64_Process = IntPtr.Size == 8;
        // Under a test host there is no entry assembly: then the folder of this assembly.
        public static string CurrentDirectory = Path.GetDirectoryName((Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location);

        /// <summary>
        /// Static fields initialize in declaration order, so this dictionary must stay below
        /// SystemDirectory and CurrentDirectory, or its paths would be built from null values.
        /// TryGetValue matches keys case-sensitively.
        /// </summary>
        public static Dictionary<string, List<string>> DependenciesCache { get; } = new Dictionary<string, List<string>>()
        {

            { "Microsoft Visual C++ 2015", new List<string>()
                {
                        Path.Combine(LocalDirectory, Is_x64_Process ? "vc_redist.x64.exe" : "vc_redist.x86.exe")
                }
            },
            { "CipherLibs", new List<string>()
                {
                    Path.Combine(LocalDirectory, "CipherLibs"),
                    Path.Combine(CurrentDirectory, "CipherLibs")
                }
            },
            { "CipherLibsV2", new List<string>()
                {
                    Path.Combine(LocalDirectory, "CipherLibsV2"),
                    Path.Combine(CurrentDirectory, "CipherLibsV2")
                }
            },
            { "CipherLibsV3", new List<string>()
                {
                    Path.Combine(LocalDirectory, "CipherLibsV3"),
                    Path.Combine(CurrentDirectory, "CipherLibsV3")
                }
            }
        };
    }
}
