using System.Collections.Generic;

namespace Utilities.ExtensionHelpers
{
    public static class NumbersHelper
    {

        public static T? ForceNullIfDefault<T>(this T value) where T : struct
        {
            // A value equal to default becomes null, so 0 and false map to null.
            return EqualityComparer<T>.Default.Equals(value, default(T)) ? null : (T?)value;
        }

        public static T? ForceNullIfDefault<T>(this T? value) where T : struct
        {
            return !value.HasValue || EqualityComparer<T>.Default.Equals(value.Value, default(T)) ? null : value;
        }
    }
}
