using System;
using System.Globalization;

namespace Garvifen.Lj
{
    public class XDateTime
    {
        /// <summary>
        /// The current culture is tried first, then each listed culture in order. The first one
        /// that succeeds wins.
        /// </summary>
        public static bool TryParse(string value, string[] cultures, out DateTime outValue)
        {
            bool ret = DateTime.TryParse(value, out outValue);
            if (!ret)
            {
                foreach (string culture in cultures)
                {
                    CultureInfo provider = CultureInfo.CreateSpecificCulture(culture);
                    ret = DateTime.TryParse(value, provider, DateTimeStyles.None, out outValue);
                    if (ret) break;
                }
            }
            return ret;
        }
    }
}
