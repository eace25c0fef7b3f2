using Utilities.ExtensionHelpers;

namespace Utilities.NetComponents.RequestHandling
{
    /// <summary>
    /// Puts variable values into the form they are sent in.
    /// </summary>
    public static class ValueFormatter
    {
        /// <summary>
        /// Trims the blanks around a value; phone numbers (names ending in "tel_number") also lose
        /// the spaces, dashes and brackets inside them.
        /// </summary>
        public static string Trim(string name, string value)
        {
            if (value == null)
                return null;
            if (name != null && name.EndsWith("tel_number"))
                return value.RemoveAtPattern(@"[\s\-\(\)]", string.Empty);
            return value.Trim();
        }
    }
}
