using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Garvifen.BusinessObjects.GenericPageProperties.Properties
{
    /// <summary>
    /// Drop-down field holding the chosen item's key and its text.
    /// </summary>
    public class SelectProperty : Property
    {
        public string ListKey { get; set; }
        public string ListValue { get; set; }
        public string HeaderDescription { get; set; }

        public List<LiveValue> ItemsList { get; set; }
        /// <summary>
        /// Stored form is "Key|Value". Example: "12|Kyiv". Stored only when both parts are set.
        /// </summary>
        public override string SerializeValue()
        {
            if (!string.IsNullOrEmpty(ListKey) && !string.IsNullOrEmpty(ListValue))
            {
                return $"{ListKey}|{ListValue}";
            }
            return null;
        }
        /// <summary>
        /// Shows the text of the chosen item.
        /// </summary>
        public override string GetDisplayValue()
        {
            return ListValue;
        }

        /// <summary>
        /// Takes exactly two parts, so a value that itself contains "|" is ignored.
        /// </summary>
        public override void DeserializeValue(string val)
        {
            if (!string.IsNullOrEmpty(val))
            {
                var vals = val.Split('|');
                if (vals.Length == 2)
                {
                    ListKey = vals[0];
                    ListValue = vals[1];
                }

            }
        }

        /// <summary>
        /// The raw value is the key only.
        /// </summary>
        public override string GetValue()
        {
            return ListKey;
        }
    }
}
