namespace Interfaces.Device
{
    /// <summary>
    /// Card entry modes; the values are wire bytes 0x30 through 0x32.
    /// </summary>
    public enum CardInMode
    {
        /// <summary>
        /// Prohibited = 0x30
        /// </summary>
        Prohibited = 0x30,
        /// <summary>
        /// Retain = 0x31
        /// </summary>
        Retain = 0x31,
        /// <summary>
        /// Keepinside = 0x32
        /// </summary>
        Keepinside = 0x32
    }
}
