namespace Interfaces
{
    /// <summary>
    /// Следит за свободным местом на диске где лежит папка базы данных
    /// </summary>
    public interface IFreeSpaceWatcher : IInitializable
    {
        /// <summary>
        /// Возвращает true, если свободного места меньше лимита
        /// </summary>
        bool HasError { get; }
        /// <summary>
        /// Возвращает последнее измерение свободного места
        /// </summary>
        long LastFreeSpace { get; }
        /// <summary>
        /// Возвращает граничный размер свободного места
        /// </summary>
        long MinimumLimit { get; }
    }
}
