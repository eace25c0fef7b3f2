using System.Collections.Generic;

namespace Garvifen.BusinessObjects
{
    /// <summary>
    /// List of possible machines service type
    /// </summary>
    public enum ServiceTypes
    {
        /// <summary>
        /// Values jump from 5 to 11, so do not renumber them and do not assume the range is
        /// continuous.
        /// </summary>
        Events = 1,
        Payments = 2,
        Terminal = 3,
        Updates = 4,
        BNC = 5,

        KioskApi = 11
    }
}
