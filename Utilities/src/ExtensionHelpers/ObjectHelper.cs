using System;

namespace Utilities.ExtensionHelpers
{
    public static class ObjectHelper
    {
        public static T GetObjValueOrDefault<T>(this Object value, T defValue = default(T)) where T : struct
        {
            // Returns the value directly when it is already a boxed T. Otherwise it goes through
            // the string form.
            if (value is T)
                return (T) value;

            var res = StringHelper.GetValue<T>(value?.ToString());
            return res ?? defValue;
        }
    }
}
