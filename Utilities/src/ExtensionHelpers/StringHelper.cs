using Interfaces.DB;
using Interfaces.DB.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Utilities.ExtensionHelpers
{
	public static class StringHelper
	{
		private const string CardNumberPattern = @"\d{4}(-|\s)*\d{4}(-|\s)*\d{4}(-|\s)*\d{4}";
		private static IDBKioskData _kioskData;
		private static IDBKioskData KioskData => _kioskData ?? (_kioskData = DependencyManager.Resolve<IDBKioskData>());

		private static bool? _hideCardNumber;
		/// <summary>
		/// Read once and cached; with no kiosk data it stays unset, counts as false and is looked
		/// up again on the next call.
		/// </summary>
		private static bool HideCardNumber => (_hideCardNumber ?? (_hideCardNumber = KioskData != null ? KioskData.GetKioskProperty(KioskPropertyKeys.HideCardNumberOnInterop) == "1" : default(bool?))).GetValueOrDefault();

		public static string RemoveChar(this string val, char chr)
		{
			if (string.IsNullOrEmpty(val))
				return val;

			return val.Replace(chr.ToString(CultureInfo.InvariantCulture), string.Empty);
		}

		public static string RemoveAtPattern(this string val, string pattern, string replacement)
		{
			if (string.IsNullOrEmpty(val))
				return val;

			var regexObj = new Regex(pattern);

			val = regexObj.Replace(val, replacement);

			return val;
		}

		/// <summary>
		/// Roughly half the text stays visible, split between both ends, e.g. "12345678" gives
		/// "12****78". Texts of one to three characters keep only the last character.
		/// </summary>
		public static string HideMiddle(this string text, char mask = '*')
		{
			if (string.IsNullOrEmpty(text))
				return text;

			var visible = Math.Max(text.Length / 2, 1);
			var invisible = new string(mask, text.Length - visible);

			if (visible > 1)
			{
				var first = text.Substring(0, visible / 2);
				var last = text.Substring(text.Length - visible / 2);

				return first + invisible + last;
			}

			var singleLast = text.Substring(text.Length - visible);

			return invisible + singleLast;
		}

		/// <summary>
		/// Inputs shorter than 16 characters are returned unchanged even when forceHide is set.
		/// Throws on null.
		/// </summary>
		public static string HidePan(this string text, char mask = '*', bool forceHide = false, bool insertWhiteSpaces = true)
		{
			if (text.Length < 16)
				return text;

			if (!HideCardNumber && !forceHide)
			{
				if (!insertWhiteSpaces)
					return text;

				return InsertSpaceEveryNCharacters(text, 4);
			}

			var invisible = new string(mask, text.Length);
			// Prefix and suffix are taken before the replace so the visible first six and last
			// four digits survive masking.
			var first = text.Substring(0, 6);
			var last = text.Substring(text.Length - 4);

			text = Regex.Replace(text, CardNumberPattern, invisible);

			// Remove(6) keeps the first six characters of the replaced text, so the middle comes
			// out masked only when the number matched the pattern at its start.
			var result = first + text.Remove(6) + last;

			if (!insertWhiteSpaces)
				return result;

			return InsertSpaceEveryNCharacters(result, 4);
		}

		public static string HideEndPan(this string text, char mask = '*', bool forceHide = false)
		{
			if (text.Length < 16)
				return text;

			if (!HideCardNumber && !forceHide)
				return InsertSpaceEveryNCharacters(text, 4);

			var invisible = new string(mask, text.Length);
			// Keeps the first eight characters visible and masks the rest, e.g. 16 digits become
			// "1234 5678 **** ****".
			var first = text.Substring(0, 8);

			text = Regex.Replace(text, CardNumberPattern, invisible);

			return InsertSpaceEveryNCharacters(first + text.Remove(8), 4);
		}

		public static string InsertSpaceEveryNCharacters(this string text, int n)
		{
			var resultStr = new StringBuilder();

			for (int i = 0; i < text.Length; i++)
			{
				resultStr.Append(text[i]);
				// No space after the last character, e.g. n = 4 turns "12345678" into "1234 5678".
				if ((i + 1) % n == 0 && i != text.Length - 1)
				{
					resultStr.Append(' ');
				}
			}

			return resultStr.ToString();
		}

		public static string InsertSpaceEveryNCharactersRegex(this string text, int n)
		{
			var pattern = @".{" + n + "}";
			var replacement = "$0" + ' ';
			var regex = new Regex(pattern);
			// Trim drops the space added after the final full group.
			return regex.Replace(text, replacement).Trim();
		}

        /// <summary>
        /// Метод преобразования строки свойств формата (Name1=Value1;Name2=Value2) в соответствующий словарь KeyValue
        /// </summary>
        /// <param name="properties"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetDictionary(this string properties)
        {
            // Empty keys are not allowed: Add throws on a repeated name, and an item such as "=x"
            // takes "x" as its key.
            var dictionary = new Dictionary<string, string>();

            foreach (var item in properties.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = item.Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries);

                // Splitting drops empty pieces, so "a=" yields a key with an empty value, and
                // "a=b=c" yields an empty value as well.
                if (parts.Length == 2)
                    dictionary.Add(parts[0], parts[1]);
                else
                    dictionary.Add(parts[0], string.Empty);
            }

            return dictionary;
        }

        /// <summary>
        /// Метод преобразования строки свойств формата (Name1=Value1;Name2=Value2) в соответствующий словарь KeyValue c замаскированными типизированными значениями.
        /// </summary>
        /// <param name="properties"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetMaskedProperties(this string properties)
        {
            var result = new Dictionary<string, string>();

            if (string.IsNullOrEmpty(properties))
                return result;

            foreach (var variable in properties.GetDictionary())
            {
                // A later entry whose value equals one already kept is skipped, even under another
                // key.
                if (result.ContainsKey(variable.Key) || result.Any(x => x.Value == variable.Value?.ToString()))
                    continue;

                switch (variable.Key)
                {
                    case "card_number":
                        result.Add(variable.Key, variable.Value.ToString().HidePan('•', forceHide: false, insertWhiteSpaces: true));
                        break;
                    case "acc_number":
                        // Only a 16-character account number is masked like a card; any other
                        // length is kept as is.
                        if (variable.Value.ToString().Length == 16)
                            result.Add(variable.Key, variable.Value.ToString().HidePan('•', forceHide: false, insertWhiteSpaces: true));
                        else
                            result.Add(variable.Key, variable.Value.ToString());
                        break;
                    default:
                        result.Add(variable.Key, variable.Value.ToString());
                        break;
                }
            }

            return result;
        }
        /// <summary>
        /// Метод преобразования строки свойств формата (Name1=Value1;Name2=Value2) в соответствующий словарь KeyValue c замаскированными типизированными значениями.
        /// </summary>
        /// <param name="properties"></param>
        /// <param name="blacklist"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetMaskedProperties(this string properties, IEnumerable<string> blacklist)
        {
			var result = new Dictionary<string, string>();

			if (string.IsNullOrEmpty(properties))
				return result;

			foreach (var variable in properties.GetDictionary())
            {
                // Blacklisted names are dropped before the duplicate checks.
                if(blacklist.Contains(variable.Key) || result.ContainsKey(variable.Key) || result.Any(x => x.Value == variable.Value?.ToString()))
                    continue;

                switch (variable.Key)
                {
                    case "card_number":
                        result.Add(variable.Key, variable.Value.ToString().HidePan('•', forceHide: false, insertWhiteSpaces: true));
                        break;
                    case "acc_number":
                        if (variable.Value.ToString().Length == 16)
                            result.Add(variable.Key, variable.Value.ToString().HidePan('•', forceHide: false, insertWhiteSpaces: true));
                        else
                            result.Add(variable.Key, variable.Value.ToString());
                        break;
                    default:
                        result.Add(variable.Key, variable.Value.ToString());
                        break;
                }
            }
        
	        return result;
        }

        /// <summary>
        /// Any conversion failure, including an unparsable string, gives null rather than an
        /// exception.
        /// </summary>
        public static T? GetValue<T>(this string value)
            where T : struct
        {
	        try
	        {
		        if (string.IsNullOrEmpty(value))
			        return default;

		        var converter = TypeDescriptor.GetConverter(typeof(T));

		        if (converter != null)
			        return (T) converter.ConvertFromString(value);

				return default;
	        }
	        catch (Exception)
	        {
				return default;
			}
        }

        public static T GetValueOrDefault<T>(this string value, T? defaultValue = default)
			where T : struct
        {
	        // The fallback applies when parsing fails; with no fallback the result is default(T),
	        // e.g. 0.
	        return (value.GetValue<T>() ?? defaultValue).GetValueOrDefault();
        }

        public static string GetValueOrDefault(this string value, string defaultValue = null)
	    {
		    if (string.IsNullOrEmpty(value))
			    return defaultValue;

		    return value;
	    }

	    public static string ForceDefaultIfNullOrEmpty(this string value, string defaultValue = null) => !string.IsNullOrEmpty(value) ? value : defaultValue;

        public static string ForceNullIfEmpty(this string value) => !string.IsNullOrEmpty(value) ? value : null;

	    public static List<string> GetList(this string value, char[] separator = null)
	    {
		    separator = separator ?? new[] { ',', ';' };
		    // A null input returns null, not an empty list. Items are trimmed after the empty
		    // check, so blanks such as " " come through as empty strings.
		    var array = value?.Split(separator);
			
		    return array?
			    .Where(x => !string.IsNullOrEmpty(x))?
			    .Select(x => x.Trim())?
			    .ToList();
	    }

	    public static HashSet<string> GetHashSet(this string value, char[] separator = null)
	    {
		    return new HashSet<string>(value.GetList(separator));
	    }

	    public static List<int> GetListInt(this string value, char[] separator = null)
	    {
		    separator = separator ?? new[] { ',', ';' };
		    var array = value?.Split(separator);

		    return array?
			    .Where(x => !string.IsNullOrEmpty(x))?
			    .Select(x =>
				    {
					    // An unparsable item becomes 0 and is then dropped with any real 0 values.
					    int.TryParse(x, out var result);
					    return result;
				    })?
			    .Where(x => x != default)?
			    .ToList();
	    }

        public static string GetFormattedPhoneWithoutCountryCode(this string phoneNumber, string format = "000 000 00 00")
        {
            string num = Regex.Replace(phoneNumber, "[^\\d]", "");
            if (num.Length >= 10)
            {
                // Keeps only the last ten digits, dropping any country code, e.g. "+7 (912)
                // 345-67-89" gives "912 345 67 89". Fewer than ten digits give an empty string.
                num = num.Substring(num.Length - 10, 10);
                return string.Format("{0:" + format + "}", long.Parse(num));
            }
            else
            {
                return string.Empty;
            }

        }

        public static DateTime GetDateOrDefault(this string dateStr, string format, DateTime defaultValue)
        {
            DateTime result;

            if (DateTime.TryParseExact(dateStr, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                return result;

            return defaultValue;
        }

        public static TimeSpan GetTimespanOrDefault(this string value, string format = "HH:mm", TimeSpan? defaultValue = default)
        {
            var result = defaultValue ?? TimeSpan.Zero;

            // Only the time of day is used; a null format provider means the current culture.
            if (DateTime.TryParseExact(value, format, null, DateTimeStyles.None, out var dateTime))
            {
                result = dateTime.TimeOfDay;
            }

            return result;
        }

		/// <summary>
		/// Удаляет строку, указанную в качестве префикса, с начала основной строки.
		/// </summary>
		/// <param name="value">Основная строка.</param>
		/// <param name="prefix">Префикс.</param>
		/// <returns>Строка без префикса.</returns>
		public static string RemovePrefix(this string value, string prefix)
		{
			// The match ignores case, and only one occurrence at the start is removed.
			if (value.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
			    return value.Substring(prefix.Length);

            return value;
		}

		public static string ForceEmptyIfNull(this string value) => value ?? string.Empty;
    }
}
