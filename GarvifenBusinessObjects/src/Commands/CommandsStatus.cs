using System;

namespace Garvifen.BusinessObjects.Commands
{
    /// <summary>
    /// Статусы выполнения комманд
    /// </summary>
    [Flags]
    public enum CommandsStatus : int
    {
        /// <summary>
        /// Все комманды выполнены успешно
        /// </summary>
        AllSuccessful = 0x00,

        /// <summary>
        /// Bit flags: combine failures with |. Bits 0, 2–3 and 8–11 are unused, so a new flag needs
        /// a free power of two.
        /// </summary>
        UpdateSoftwareError = 1 << 1,

        UpdateServicesError = 1 << 4,

        UpdateUsersError = 1 << 5,

        UpdateTerminalPropertysError = 1 << 6,

        UpdatePlaylistError = 1 << 7,

        /// <summary>
        /// 1 &lt;&lt; 12 = 4096.
        /// </summary>
        UpdateLanguagesError = 1 << 12
    }
}
