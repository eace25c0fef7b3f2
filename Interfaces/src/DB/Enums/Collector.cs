namespace Interfaces.DB.Enums
{
    /// <summary>
    /// Приемщик, инкассатор
    /// </summary>    
    public enum Collector
    {
        /// <summary>
        /// Explicit values start at 1, so 0 is not a valid collector.
        /// </summary>
        Technician = 1,
        Encashmentor = 2,
        Norvilia = 3,
        Torvito = 4
    }
}
