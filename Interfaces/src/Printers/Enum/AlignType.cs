namespace Interfaces.Printers.Enum
{
    /// <summary>
    /// Типы выравнивания
    /// </summary>
    public enum AlignType
    {
        /// <summary>
        /// Default value is AlignTypeLeft.
        /// </summary>
        AlignTypeLeft,
        AlignTypeCenter,
        AlignTypeRight
    }
}
