using System;
using System.Collections.Generic;
using System.Linq;

namespace Utilities.ExtensionHelpers
{
    public static class StringToDictionaryExtentions
    {
        public static Dictionary<int, IEnumerable<int>> GetDitctionaryIntIEnumerableInt(this string input)
        {
            var dic = new Dictionary<int, IEnumerable<int>>();

            try
            {
                foreach (var param in input.Split(';'))
                {
                    // Entries without exactly one '=' or with a non-integer key are skipped; a
                    // repeated key keeps the last list.
                    var parts = param.Trim().Split('=');

                    if (parts.Length == 2 &&
                        int.TryParse(parts[0], out var key))
                    {
                        // The values are parsed eagerly, so a bad number throws inside this try
                        // block.
                        var values = parts[1].Split(',').Select(value => int.Parse(value.Trim())).ToList();

                        if (dic.ContainsKey(key))
                            dic[key] = values;
                        else
                            dic.Add(key, values);
                    }
                }
            }
            catch { }
            return dic;
        }
    }
}
