namespace Interfaces.Printers.Enum
{
    /// <summary>
    /// проверка крышки принтера
    /// </summary>
    public enum CoverState
    {
        /// <summary>
        /// Default value is CoverStateClose.
        /// </summary>
        CoverStateClose,
        CoverStateOpen
    }
}
