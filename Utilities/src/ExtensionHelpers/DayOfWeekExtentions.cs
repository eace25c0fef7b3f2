using System;

namespace Utilities.ExtensionHelpers
{
    public static class DayOfWeekExtentions
    {
        /// <summary>
        /// Returns difference in days from current day to requested day of week
        /// </summary>
        /// <param name="day">Current day</param>
        /// <param name="toDay">Day to</param>
        public static int GetDifferenceInDays(this DayOfWeek day, DayOfWeek toDay)
        {
            // Adding 7 keeps the dividend non-negative before the modulo. Sunday to Monday gives
            // 1, Monday to Sunday gives (7 - 1) % 7 = 6, and same day gives 0.
            return ((7 + (toDay - day)) % 7);
        }
    }
}
