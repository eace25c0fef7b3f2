/*
 * Holds a keyed table of string rows plus a string-to-string RowConfig map, all set only by the
 * constructor.
 */
using System.Collections.Generic;

namespace Garvifen.BusinessObjects
{
    public class LookupData
    {
        public string Key { get; private set; }
        public List<List<string>> Rows { get; private set; }
        public Dictionary<string, string> RowConfig { get; private set; }

        /// <summary>
        /// Starts Rows and RowConfig empty, never null.
        /// </summary>
        public LookupData(string key)
        {
            Key = key;
            Rows = new List<List<string>>();
            RowConfig = new Dictionary<string, string>();
        }
    }
}
