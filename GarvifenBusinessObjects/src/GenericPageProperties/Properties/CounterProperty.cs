using Newtonsoft.Json;
using System;

namespace Garvifen.BusinessObjects.GenericPageProperties.Properties
{
    /// <summary>
    /// A meter reading field: number, previous and current values, and the difference.
    /// </summary>
    public class CounterProperty : Property
    {
        public string Number { get; set; }

        public decimal? CurrentValue { get; set; }

        public decimal? PreviousValue { get; set; }

        public decimal? Delta { get; set; }

        /// <summary>
        /// Stored form is "Number|Previous|Current|Delta". Example: "M1|100|125|25".
        /// </summary>
        public override string SerializeValue()
        {
            // Nothing is stored until both readings are set; Delta may stay empty.
            if (CurrentValue.HasValue && PreviousValue.HasValue)
            {
                return $"{Number}|{PreviousValue}|{CurrentValue}|{Delta}";
            }
            return null;
        }
        /// <summary>
        /// Shows the two readings only, e.g. "100|125".
        /// </summary>
        public override string GetDisplayValue()
        {
            return $"{PreviousValue}|{CurrentValue}";
        }

        /// <summary>
        /// Takes exactly four parts; any other count leaves the fields as they were.
        /// </summary>
        public override void DeserializeValue(string val)
        {
            if (!string.IsNullOrEmpty(val))
            {
                var vals = val.Split('|');
                if (vals.Length == 4)
                {
                    Number = vals[0];
                    // An empty or unparsable part becomes null, not zero.
                    PreviousValue = ParseDecimal(vals[1]);
                    CurrentValue = ParseDecimal(vals[2]);
                    Delta = ParseDecimal(vals[3]);
                }
            }
        }

        /// <summary>
        /// Parsing follows the current culture, so the decimal separator depends on the host.
        /// </summary>
        private static decimal? ParseDecimal(string val)
        {
            if (!string.IsNullOrEmpty(val) && decimal.TryParse(val, out decimal value))
                return value;
            return null;
        }

        /// <summary>
        /// The JSON form leaves out Delta.
        /// </summary>
        public override string GetValue()
        {
            return JsonConvert.SerializeObject(new
            {
                Number,
                PreviousValue,
                CurrentValue,
            });
        }
    }
}
