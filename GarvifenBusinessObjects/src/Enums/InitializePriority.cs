namespace Garvifen.BusinessObjects.Enums
{
    /// <summary>
    /// Содержит приоритеты загрузки Singleton-классов менеджеров
    /// </summary>
    public enum InitializePriority
    {
        /// <summary>
        /// Ui at -1 sorts before Critical when loading in ascending order. Last at 1000 follows
        /// None at 999.
        /// </summary>
        Ui = -1,
        Critical = 0,
        Major = 1,
        High = 2,
        Normal = 3,
        Low = 4,
        Minor = 5,
        None = 999,
        Last = 1000,
        after_all = 1001,
        End = Last
    }
}
