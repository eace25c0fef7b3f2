// ReSharper disable once CheckNamespace
namespace Garvifen.Lj {
    /// <summary>
    /// None is the first member, so it is the default value of the enum.
    /// </summary>
    public enum DispatcherPathProviderMode {
        None,
        /// <summary>
        /// Создать если не существует.
        /// </summary>
        CreateNotExisting
    }
}
