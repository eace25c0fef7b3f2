/*
 * Declares the fixed set of dependencies the installer walks, each pairing a display name with a
 * presence check and an install action.
 */
using System.Collections.Generic;

namespace DependencyModule
{
    static class Dependencies
    {
        /// <summary>
        /// The list order is the order of checking and installing, and the names match keys of
        /// DependencyProperties.DependenciesCache.
        /// </summary>
        public static List<Dependency> DependenciesList = new List<Dependency>()
        {
            //--------------------------------[ MICROSOFT VISUAL C++ 2015 ]--------------------------------
            new Dependency("Microsoft Visual C++ 2015", DependencyChecker.IsVC2015Installed, DependenciesInstallers.InstallVC2015),
            //--------------------------------[ CipherLibs ]--------------------------------
            new Dependency("CipherLibs", DependencyChecker.IsCipherLibsInstalled, DependenciesInstallers.InstallCipherLibs),
        };
    }
}
