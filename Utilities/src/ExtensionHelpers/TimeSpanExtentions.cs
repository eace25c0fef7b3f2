using System;

namespace Utilities.ExtensionHelpers
{
	public static class TimeSpanExtentions
	{
		public static string ToStringHHmm(this TimeSpan value)
		{
			// Days are dropped, so 1 day 2 hours prints as "02:00".
			return $"{value.Hours:00}:{value.Minutes:00}";
		}
	}
}
