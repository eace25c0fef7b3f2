using System.Collections.Generic;
using System.Linq;
using Garvifen.BusinessObjects.MyBnk.Data;
using Garvifen.BusinessObjects.Payments;

namespace Utilities.ExtensionHelpers
{
    public static class PaymentExtensions
    {
        public static Dictionary<string, string> GetParameterDictionary(this Payment payment)
        {
            return GetParameterDictionary(payment.Properties);
        }

        public static Dictionary<string, string> GetParameterDictionary(this BnkServiceTemplate template)
        {
            return GetParameterDictionary(template.Properties);
        }

        public static Dictionary<string, string> GetParameterDictionary(this string props)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();

            // Properties have the form "k=v;k2=v2;". Empty segments are skipped.
            foreach (var param in (props??string.Empty).Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                // Empty parts are dropped, so "k=" gives an empty value. Segments with more than
                // one "=" are silently skipped, so values must keep "=" escaped as %3D.
                var paramArray = param.Split(new[] { '=' }, System.StringSplitOptions.RemoveEmptyEntries);
                switch (paramArray.Length)
                {
                    case 1:
                        // A later duplicate key replaces the earlier one.
                        dict.SetValue(paramArray[0], string.Empty);
                        break;
                    case 2:
                        // Reverses the escaping done in GetPropsStr.
                        dict.SetValue(paramArray[0], paramArray[1].Replace("%3B", ";").Replace("%3D", "="));
                        break;
                }
            }

            return dict;
        }

        public static string GetPropsStr(this Dictionary<string, string> properties)
        {
            if (properties == null || !properties.Any()) return string.Empty;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (var keyVal in properties)
            {
                // Escapes ";" and "=" in values so the string can be split again. Keys are not
                // escaped, and a null value throws.
                sb.Append(keyVal.Key + "=" + keyVal.Value.Replace(";", "%3B").Replace("=", "%3D") + ";");
            }

            return sb.ToString();
        }
    }
}
