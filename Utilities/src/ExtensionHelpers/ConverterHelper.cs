using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Garvifen.BusinessObjects;

namespace Utilities.ExtensionHelpers
{
    public static class ConverterHelper
    {
        /// <summary>
        /// Shared culture for parsing amounts: space groups thousands and dot is the decimal point,
        /// so "1 234.50" parses as 1234.50.
        /// </summary>
        public static readonly CultureInfo Culture = new CultureInfo("en-US")
        {
            NumberFormat =
            {
                NumberGroupSeparator = " ",
                NumberDecimalSeparator = ".",
                CurrencyGroupSeparator = " ",
                CurrencyDecimalSeparator = "."
            }
        };

        public static int ToInt(this string value)
        {
            return int.Parse(value);
        }

        /// <summary>
        /// Converts string to integer if possible, otherwise default value is returned
        /// </summary>
        public static int ToInt(this string input, int defaultValue)
        {
            int result;
            if (int.TryParse(input, out result))
            {
                return result;
            }

            return defaultValue;
        }

        public static decimal ParseDecimal(this string input)
        {
            // Commas become dots before parsing, so "12,5" reads as 12.5. With a group separator
            // of space, "1,234.5" turns into "1.234.5" and fails to parse. A null input becomes
            // empty and throws.
            input = (input ?? string.Empty).Replace(',', '.');
            return decimal.Parse(input, Culture);
        }

        public static int ToInt(this object value)
        {
            return Convert.ToInt32(value);
        }

        public static bool ToBoolean(this object value)
        {
            return Convert.ToBoolean(value);
        }

        public static decimal SafeDecimal(this object value)
        {
            // Goes through string parsing with the shared culture. Null, empty or unparseable
            // values give 0, not an exception.
            return value.SafeString().ToNullableDecimal().GetValueOrDefault();
        }

        public static decimal? ToNullabeDecimal(this object value)
        {
            decimal result;
            // Parses with NumberStyles.Any and the invariant culture, so currency symbols,
            // exponents and comma groups are accepted, unlike the string overload below.
            if (decimal.TryParse(value.SafeString(), NumberStyles.Any, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }

            return null;
        }

        public static byte? ToNullableByte(this object value)
        {
            byte result;
            if (byte.TryParse(value.SafeString(), out result))
            {
                return result;
            }

            return null;
        }

        public static int? ToNullableInt(this object value)
        {
            int result;
            if (int.TryParse(value.SafeString(), out result))
            {
                return result;
            }

            return null;
        }

        public static long? ToNullableLong(this object value)
        {
            long result;
            if (long.TryParse(value.SafeString(), out result))
            {
                return result;
            }

            return null;
        }

        public static decimal? ToNullableDecimal(this Variable value)
        {
            if (value.HasValue)
            {
                decimal result;

                // Strings are parsed first so that text like "1,000.5" is read with invariant
                // rules rather than by Convert.
                if (value.Value is string)
                {
                    if (decimal.TryParse(value.Value.ToString(), NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                        return result;
                }

                // Convert.ToDecimal can throw on overflow or on unparseable strings. Failures fall
                // through to the IFormattable attempt.
                try
                {
                    if (value.Value is IConvertible)
                        return Convert.ToDecimal(value.Value, CultureInfo.InvariantCulture);
                }
                catch
                {
                    // ignored
                }

                IFormattable formattable = value.Value as IFormattable;
                if (formattable != null)
                {
                    var str = formattable.ToString(null, CultureInfo.InvariantCulture);
                    if (decimal.TryParse(str, NumberStyles.Any, CultureInfo.InvariantCulture, out result))
                        return result;
                }
            }

            return null;
        }

        public static int ToInt(this decimal? value)
        {
            // A null value becomes 0. The cast truncates toward zero, so 2.9 gives 2 and -2.9
            // gives -2.
            return (int)value.GetValueOrDefault(0);
        }

        public static int ToInt(this decimal value)
        {
            return (int)value;
        }

        public static double ToDouble(this string value)
        {
            return Convert.ToDouble(value);
        }

        /// <summary>
        /// Converts string to double if possible, otherwise default value is returned
        /// </summary>
        public static double ToDouble(this string input, double defaultValue)
        {
            double result;
            if (double.TryParse(input, out result))
            {
                return result;
            }

            return defaultValue;
        }

        public static double? ToNullableDouble(this string input)
        {
            double result;
            if (double.TryParse(input, out result))
            {
                return result;
            }

            return null;
        }

        public static DateTime ToDateTime(this string input, string dateTimeFormat = null)
        {
            // Without a format the current thread culture decides the layout. With a format,
            // parsing uses the invariant culture.
            return string.IsNullOrEmpty(dateTimeFormat) ? DateTime.Parse(input) : DateTime.ParseExact(input, dateTimeFormat, CultureInfo.InvariantCulture);
        }

        public static byte[] ToByteArray(this string input, Encoding encoding = null)
        {
            return (encoding ?? Encoding.UTF8).GetBytes(input);
        }

        public static decimal? ToNullableDecimal(this string value)
        {
            decimal result;
            // Uses NumberStyles.Number with the shared culture, so the group separator is a space
            // and currency symbols are rejected.
            if (decimal.TryParse(value, NumberStyles.Number, Culture, out result))
            {
                return result;
            }

            return null;
        }

        public static decimal SafeDecimal(this string value)
        {
            decimal result;
            // On failure TryParse leaves result at 0, which is returned.
            decimal.TryParse(value, NumberStyles.Number, Culture, out result);
            return result;
        }

        public static DateTime? ToNullableDateTime(this string input, string dateTimeFormat = null)
        {
            try
            {
                // Any parse failure, including a null input, yields null.
                return string.IsNullOrEmpty(dateTimeFormat) ? DateTime.Parse(input) : DateTime.ParseExact(input, dateTimeFormat, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static bool ToBoolean(this string input)
        {
            if (string.IsNullOrEmpty(input))
                return false;

            int result;
            // Numeric strings count as true when non-zero, so "2" gives true. Other text must be
            // "true" or "false", in any case, or Convert throws.
            if (int.TryParse(input, out result))
                return result != 0;

            return Convert.ToBoolean(input);
        }
    }
}
