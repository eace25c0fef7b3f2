/*
 * Decides whether each dependency is already present so the installer can skip it. The VC++ 2015
 * check reads the runtime registry keys under HKLM for the current process bitness. If those fail,
 * it scans the installer dependency keys for a matching display name. The cipher library check
 * only confirms that the expected DLLs exist in the extraction folder. Both checks look at the
 * architecture of the running process.
 */
using log4net;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Utilities;

namespace DependencyModule
{
    public static class DependencyChecker
    {
        public static bool IsVC2015Installed()
        {
            // Only the paths ending in the process architecture are opened; the Wow6432Node
            // entries address the 32-bit registry view on 64-bit Windows.
            string[] registryPaths =
            {
                "SOFTWARE\\Microsoft\\VisualStudio\\14.0\\VC\\Runtimes\\x86",
                "SOFTWARE\\Microsoft\\VisualStudio\\14.0\\VC\\Runtimes\\x64",

                "SOFTWARE\\Wow6432Node\\Microsoft\\VisualStudio\\14.0\\VC\\Runtimes\\x86",
                "SOFTWARE\\Wow6432Node\\Microsoft\\VisualStudio\\14.0\\VC\\Runtimes\\x64"
            };
            foreach (var registryPath in registryPaths)
            {
                // IntPtr.Size is 8 in a 64-bit process, so only x64 keys are tried there and only
                // x86 keys in a 32-bit process.
                if (!registryPath.EndsWith(IntPtr.Size == 8 ? "x64" : "x86")) continue;
                using (RegistryKey installed_registry_key = Registry.LocalMachine.OpenSubKey(registryPath))
                {
                    if (installed_registry_key != null)
                    {
                        // The value is compared as text, so a DWORD 1 and a string "1" both count
                        // as installed.
                        var isInstalled = installed_registry_key.GetValue("Installed");
                        if (isInstalled != null
                            && isInstalled.ToString() == "1")
                        {
                            return true;
                        }
                    }
                }
            }

            // Fallback used when no runtime key exists or none has Installed set to 1.
            string home_key = "SOFTWARE\\Classes\\Installer\\Dependencies";
            using (RegistryKey installedRegistryKey = Registry.LocalMachine.OpenSubKey(home_key))
            {
                if (installedRegistryKey == null)
                {
                    return false;
                }
                // Drops names containing dotnet or microsoft unless they also contain vs.vc, all
                // compared in lower case; a name with both Microsoft and VS.VC is kept, one with
                // only dotnet is dropped.
                var keyNames = installedRegistryKey.GetSubKeyNames()
                    .Where(n => !(n.ToLower().Contains("dotnet")
                                  || n.ToLower().Contains("microsoft"))
                                || n.ToLower().Contains("vs.vc"));
                foreach (var keyName in keyNames)
                {
                    using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey(home_key + "\\" + keyName))
                    {
                        var displayName = subKey.GetValue("DisplayName")?.ToString();
                        if (string.IsNullOrEmpty(displayName))
                        {
                            continue;
                        }
                        // Example: a display name such as "Microsoft Visual C++ 2015
                        // Redistributable (x64)" matches in a 64-bit process because "C++ 2015" is
                        // followed later by "x64".
                        if (IntPtr.Size == 8)
                        {
                            if (Regex.IsMatch(displayName, "C\\+\\+ 2015.*x64"))
                            {
                                return true;
                            }
                        }
                        else
                        {
                            if (Regex.IsMatch(displayName, "C\\+\\+ 2015.*x86"))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reports installed only when every listed DLL exists in CurrentDirectory\CipherLibsV3\x64
        /// or \x86; the wrapper DLL name differs by bitness while CCPPLib.dll is the same for both.
        /// </summary>
        public static bool IsCipherLibsInstalled()
        {
            List<string> libs = new List<string>()
            {
                "CCPPLib.dll",
                DependencyProperties.Is_x64_Process ? "CipherWrapperCppLib_x64.dll" : "CipherWrapperCppLib.dll",
            };
            string dirName = DependencyProperties.Is_x64_Process ? "x64" : "x86";
            string libPath = Path.Combine(Path.Combine(DependencyProperties.CurrentDirectory, "CipherLibsV3"), dirName);
            var filePaths = libs.Select(f => Path.Combine(libPath, f));
            return filePaths.All(f => File.Exists(f));
        }
    }
}
