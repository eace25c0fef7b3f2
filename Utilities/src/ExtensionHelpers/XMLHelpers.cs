using System;
using System.Globalization;
using System.Text;
using System.Xml.Linq;

namespace Utilities.ExtensionHelpers
{
	/// <summary>
	/// XML readers that treat a missing element or attribute as an empty string before conversion,
	/// so the converters never receive null.
	/// </summary>
	public static class XMLHelpers
	{
		public static string ToStringValue(this XElement source)
		{
			if (source == null)
			{
				return string.Empty;
			}
			return source.Value;
		}

		public static string ToStringValue(this XAttribute source)
		{
			if (source == null)
			{
				return string.Empty;
			}
			return source.Value;
		}

		public static int ToIntValue(this XElement source)
		{
			return ConverterHelper.ToInt(source.ToStringValue());
		}

		public static decimal ToDecimalValue(this XElement source)
		{
			return ConverterHelper.SafeDecimal(source.ToStringValue());
		}

		public static int? ToNullableIntValue(this XElement source)
		{
			return ConverterHelper.ToNullableInt(source.ToStringValue());
		}

		public static int ToIntValue(this XElement source, int defaultValue)
		{
			return ConverterHelper.ToInt(source.ToStringValue(), defaultValue);
		}

		public static int ToIntValue(this XAttribute source)
		{
			return ConverterHelper.ToInt(source.ToStringValue());
		}

		public static int ToIntValue(this XAttribute source, int defaultValue)
		{
			return ConverterHelper.ToInt(source.ToStringValue(), defaultValue);
		}

		/// <summary>
		/// Parses with the current culture; a missing element or unparsable text gives 0.
		/// </summary>
		public static float ToSingle(this XElement source)
		{
			float result;
			if (source != null && float.TryParse(source.ToStringValue(), out result))
			{
				return result;
			}
			return 0f;
		}

		/// <summary>
		/// The culture argument does not take part in parsing; the current culture is used.
		/// </summary>
		public static float? ToNullableSingleValue(this XElement source, CultureInfo culture = null)
		{
			float result;
			if (source != null && float.TryParse(source.ToStringValue(), out result))
			{
				return result;
			}
			return null;
		}

		public static double ToDoubleValue(this XElement source)
		{
			return ConverterHelper.ToDouble(source.ToStringValue());
		}

		public static double ToDoubleValue(this XElement source, double defaultValue)
		{
			return ConverterHelper.ToDouble(source.ToStringValue(), defaultValue);
		}

		public static double? ToNullableDoubleValue(this XElement source)
		{
			return ConverterHelper.ToNullableDouble(source.ToStringValue());
		}

		public static decimal? ToNullableDecimalValue(this XElement source)
		{
			return ConverterHelper.ToNullableDecimal(source.ToStringValue());
		}

		public static DateTime ToDateTimeValue(this XElement source, string dateTimeFormat = null)
		{
			return ConverterHelper.ToDateTime(source.ToStringValue(), dateTimeFormat);
		}

		public static byte[] ToByteArray(this XElement source, Encoding enc = null)
		{
			return ConverterHelper.ToByteArray(source.ToStringValue(), enc);
		}

		/// <summary>
		/// A missing element gives null without calling the converter. A present but empty element
		/// is passed through as "".
		/// </summary>
		public static DateTime? ToNullableDateTimeValue(this XElement source, string dateTimeFormat = null)
		{
			if (source == null)
			{
				return null;
			}
			return ConverterHelper.ToNullableDateTime(source.Value, dateTimeFormat);
		}

		/// <summary>
		/// A missing element or attribute reads as false.
		/// </summary>
		public static bool ToBooleanValue(this XElement source)
		{
			if (source == null)
			{
				return false;
			}
			return ConverterHelper.ToBoolean(source.Value);
		}

		public static bool ToBooleanValue(this XAttribute source)
		{
			if (source == null)
			{
				return false;
			}
			return ConverterHelper.ToBoolean(source.Value);
		}
	}
}
