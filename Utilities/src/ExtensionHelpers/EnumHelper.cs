using System;
using System.Collections.Generic;

namespace Utilities.ExtensionHelpers
{
    public static class EnumHelper
    {
        /// <summary>
        /// Delimiters used to split flag names. Only a comma marks a value as a flag list, so "A|B"
        /// alone goes down the numeric path.
        /// </summary>
        private static readonly char[] FlagDelimiter = { ',', '|' };

        /// <summary>
        /// Tries to parse enum from string
        /// </summary>
        /// <typeparam name="TEnum">Requested enum type</typeparam>
        /// <param name="value">Enum string representation</param>
        /// <param name="result">Enum value</param>
        public static bool TryParseEnum<TEnum>(this string value, out TEnum result) where TEnum : struct
        {
            if (string.IsNullOrEmpty(value))
            {
                result = default(TEnum);
                return false;
            }

            // Make sure our TEnum type is valid
            Type enumType = typeof(TEnum);
            if (!enumType.IsEnum)
                throw new ArgumentException(string.Format("Type '{0}' is not an enum", enumType.FullName));

            // First try to match the value to a defined enum name
            result = default(TEnum);
            // IsDefined matches names exactly and case-sensitively, and also accepts numeric
            // values of the underlying type.
            if (Enum.IsDefined(enumType, value))
            {
                result = (TEnum)Enum.Parse(enumType, value);
                return true;
            }

            Array enumValues = Enum.GetValues(enumType);
            if (enumValues.Length == 0)
            {
                return false;
            }

            // Make sure the enum is a '[Flags]' enum
            TypeCode underlyingType = Type.GetTypeCode(enumValues.GetValue(0).GetType());
            if (value.IndexOf(',') != -1)
            {
                if (!Attribute.IsDefined(enumType, typeof(FlagsAttribute)))
                {
                    return false;
                }

                var enumNameValPairs = new Dictionary<string, object>();
                var enumNames = Enum.GetNames(enumType);

                for (int i = 0; i < enumNames.Length; i++)
                {
                    // Names and values line up by index, because both come back in the same sorted
                    // order.
                    enumNameValPairs.Add(enumNames[i], enumValues.GetValue(i));
                }

                ulong val = 0;
                foreach (string token in value.Split(FlagDelimiter))
                {
                    string enumName = token.Trim();

                    if (!enumNameValPairs.ContainsKey(enumName))
                    {
                        // An unknown or empty token, such as one produced by a trailing comma,
                        // rejects the whole string.
                        return false;
                    }

                    object enumValue = enumNameValPairs[enumName];
                    ulong callVal;

                    switch (underlyingType)
                    {
                        case TypeCode.Byte: callVal = (byte)enumValue; break;
                        // Signed values are reinterpreted at their own width, so -1 as an sbyte
                        // becomes 0xFF rather than sign-extending into all 64 bits.
                        case TypeCode.SByte: callVal = (byte)(sbyte)enumValue; break;
                        case TypeCode.Int16: callVal = (ushort)(Int16)enumValue; break;
                        case TypeCode.Int32: callVal = (uint)(Int32)enumValue; break;
                        case TypeCode.Int64: callVal = (ulong)(Int64)enumValue; break;
                        case TypeCode.UInt16: callVal = (UInt16)enumValue; break;
                        case TypeCode.UInt32: callVal = (UInt32)enumValue; break;
                        case TypeCode.UInt64: callVal = (UInt64)enumValue; break;
                        default: return false;
                    }

                    val |= callVal;
                }

                // The result is the OR of all named flags. For "A, B" with A=1 and B=4 it is 5.
                result = (TEnum)Enum.ToObject(enumType, val);
                return true;
            }

            // Convert the value to its underlying type
            switch (underlyingType)
            {
                case TypeCode.SByte:
                    sbyte int8;
                    if (!sbyte.TryParse(value, out int8))
                        return false;
                    result = (TEnum)Enum.ToObject(enumType, int8);
                    break;
                case TypeCode.Byte:
                    byte uint8;
                    if (!byte.TryParse(value, out uint8))
                        return false;
                    result = (TEnum)Enum.ToObject(enumType, uint8);
                    break;
                case TypeCode.Int16:
                    short int16;
                    if (!short.TryParse(value, out int16))
                        return false;
                    result = (TEnum)Enum.ToObject(enumType, int16);
                    break;
                case TypeCode.UInt16:
                    ushort uint16;
                    if (!ushort.TryParse(value, out uint16))
                        return false;
                    result = (TEnum)Enum.ToObject(enumType, uint16);
                    break;
                case TypeCode.Int32:
                    int int32;
                    if (!int.TryParse(value, out int32))
                        return false;
                    result = (TEnum)Enum.ToObject(enumType, int32);
                    break;
                case TypeCode.UInt32:
                    uint uint32;
                    if (!uint.TryParse(value, out uint32))
                        return false;
                    result = (TEnum)Enum.ToObject(enumType, uint32);
                    break;
                case TypeCode.Int64:
                    long int64;
                    if (!long.TryParse(value, out int64))
                        return false;
                    result = (TEnum)Enum.ToObject(enumType, int64);
                    break;
                case TypeCode.UInt64:
                    ulong uint64;
                    if (!ulong.TryParse(value, out uint64))
                        return false;
                    result = (TEnum)Enum.ToObject(enumType, uint64);
                    break;
                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// HasFlag extention for .NET 3.5
        /// </summary>
        public static bool HasFlag<T>(this T source, T flag) where T : struct, Enum
        {
            // Convert.ToInt64 throws on ulong-based enums above long.MaxValue.
            long intFlagValue = Convert.ToInt64(source);
            long intFlag = Convert.ToInt64(flag);

            // A zero flag always matches.
            return ((intFlagValue & intFlag) == intFlag);
        }
    }
}
