namespace Interfaces.DependencyInstaller
{
    /// <summary>
    /// Installs dependencies; callers can wait for it to finish.
    /// </summary>
    public interface IDependencyInstaller : IInitializable
    {
        void CheckAndInstallDependencies();

        bool ClearDependenciesCache(string dependencyName, out string message);

        /// <summary>
        /// Returns false when initialization is not done within the timeout.
        /// </summary>
        bool WaitForInitialization(int timeout);
    }
}
