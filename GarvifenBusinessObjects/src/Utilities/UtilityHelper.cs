using System;
using System.Globalization;

namespace Garvifen.BusinessObjects.Utilities
{
    /// <summary>
    /// Converts the string values of parameters to typed values using a fixed number culture.
    /// </summary>
    public static class UtilityHelper
    {

        /// <summary>
        /// Конвертация значения параметра к указанному типу. 
        /// </summary>
        /// <exception cref="Exception">Отсутствует обязательное значение в поле "nameValue"</exception>
        /// <typeparam name="T"></typeparam>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public static T Value<T>(this UtilityParameter parameter)
        {
            // A null parameter is handled like an empty value.
            string val = parameter == null ? string.Empty : parameter.Value;

            if (string.IsNullOrEmpty(val))
            {
                // Nullable types give null for an empty value instead of throwing.
                var optionalValueType = Nullable.GetUnderlyingType(typeof(T));
                if (optionalValueType != null)
                    return default(T);
                if (typeof(T) == typeof(string))
                    return (T)(object)(string.Empty);
                throw new Exception("Отсутствует обязательное значение в поле \"" + (parameter == null ? string.Empty : parameter.Name) + "\"");
            }

            var type = typeof(T);
            // Nullable<T> is parsed through its underlying type, so int? takes the int branch.
            type = Nullable.GetUnderlyingType(type) ?? type;

            try
            {
                if (type == typeof(int))
                    return (T)(object)int.Parse(val, NumberCulture);
                if (type == typeof(long))
                    return (T)(object)long.Parse(val, NumberCulture);
                // Only these exact formats are accepted; a null provider means the current culture
                // is used for the other parts.
                if (type == typeof(DateTime))
                    return (T)(object)DateTime.ParseExact(val, new[]
                        {
                            "dd.MM.yyyy", "yyyy-MM-dd", "dd.MM.yyyy HH:mm:ss", "dd.MM.yyyy h:mm:ss", "dd.MM.yyyy HH:mm",
                            "dd.MM.yyyy h:mm", "yyyy-MM-ddTHH:mm:ss"
                        }, null,
                        DateTimeStyles.None);
                if (type == typeof(decimal))
                    return (T)(object)decimal.Parse(val, NumberCulture);
                // Other types follow the current culture through Convert.ChangeType.
                return (T)Convert.ChangeType(val, type);
            }
            catch (Exception)
            {
                // Every parse failure is turned into this message, so the original exception type
                // is lost.
                throw new Exception(string.Format("Не удалось преобразовать значение \"{0}\" из параметра \"{1}\" к типу {2}", val, parameter == null ? string.Empty : parameter.Name, type));
            }
        }

        /// <summary>
        /// Формат числа, используемый в параметрах.
        /// </summary>
        public static readonly CultureInfo NumberCulture = new CultureInfo("en-US")
        {
            NumberFormat =
            {
                NumberGroupSeparator = " ",
                CurrencyDecimalSeparator = ".",
                CurrencyDecimalDigits = 2,
                NumberDecimalDigits = 2,
                NumberDecimalSeparator = ".",
            }
        };
    }
}
