using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garvifen.BusinessObjects.GenericPageProperties.Properties
{
    /// <summary>
    /// A group of meter fields stored as one string.
    /// </summary>
    public class CountersProperty : Property
    {
        public List<CounterProperty> Counters { get; set; } = new List<CounterProperty>();
        /// <summary>
        /// Joins the counters with "&lt;!&gt;" and keeps an empty part for counters with no stored value. Example:
        /// "A|1|2|1&lt;!&gt;B|5|9|4".
        /// </summary>
        public override string SerializeValue()
        {
            return string.Join("<!>", Counters
                .Select(c => c.SerializeValue())
                .Select(c => c ?? string.Empty)
                .ToArray());
        }
        /// <summary>
        /// Joins the display values with ";", e.g. "1|2;5|9".
        /// </summary>
        public override string GetDisplayValue()
        {
            return string.Join(";", Counters.Select(c => c.GetDisplayValue()).ToArray());
        }

        /// <summary>
        /// Values go to counters by position only when the part count matches Counters, so the list
        /// must be built before the call.
        /// </summary>
        public override void DeserializeValue(string val)
        {
            var cs = val.Split(new[] { "<!>" }, StringSplitOptions.None);
            // A mismatch, for example when the counter list has changed since save, leaves every counter
            // unchanged.
            if (cs.Length == Counters.Count)
            {
                for (int i = 0; i < Counters.Count; i++)
                {
                    Counters[i].DeserializeValue(cs[i]);
                }
            }
        }

        /// <summary>
        /// Produces a JSON array of the counters' JSON strings, each encoded as a string.
        /// </summary>
        public override string GetValue()
        {
            return JsonConvert.SerializeObject(Counters.Select(c => c.GetValue()));
        }
    }
}
