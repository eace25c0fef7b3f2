/*
 * Pairs a dependency's display name with a delegate that reports whether it is present and a
 * delegate that installs it.
 */
using System;

namespace DependencyModule
{
    class Dependency
    {
        public Dependency(string name, Func<bool> isInstalled, Action install)
        {
            Name = name;
            IsInstalled = isInstalled;
            Install = install;
        }
        public string Name { get; set; }
        public Func<bool> IsInstalled { get; set; }
        public Action Install { get; set; }
    }
}
