using Newtonsoft.Json;
using System;

namespace Garvifen.BusinessObjects.GenericPageProperties.Properties
{
    /// <summary>
    /// Date of birth held as separate year, month and day parts.
    /// </summary>
    public class BirthDateProperty : Property
    {
        public int? Year { get; set; }
        public int? Month { get; set; }
        public int? Day { get; set; }

        /// <summary>
        /// Stored form is "Year|Month|Day" with no padding. Example: "1990|5|7".
        /// </summary>
        public override string SerializeValue()
        {
            // Nothing is stored unless all three parts are set.
            if (Year.HasValue && Month.HasValue && Day.HasValue)
            {
                return $"{Year}|{Month}|{Day}";
            }

            return null;
        }
        public override string GetDisplayValue()
        {
            return $"{Day}.{Month}.{Year}";
        }

        /// <summary>
        /// Takes exactly three parts; any other count leaves the fields as they were.
        /// </summary>
        public override void DeserializeValue(string val)
        {
            if (!string.IsNullOrEmpty(val))
            {
                var vals = val.Split('|');
                if (vals.Length == 3)
                {
                    // An empty or non-numeric part becomes null.
                    Year = ParseInt(vals[0]);
                    Month = ParseInt(vals[1]);
                    Day = ParseInt(vals[2]);
                }
            }
        }

        private static int? ParseInt(string val)
        {
            if (!string.IsNullOrEmpty(val) && int.TryParse(val, out int value))
                return value;
            return null;
        }

        /// <summary>
        /// JSON form with Year, Month and Day; missing parts become null.
        /// </summary>
        public override string GetValue()
        {
            return JsonConvert.SerializeObject(new
            {
                Year,
                Month,
                Day
            });
        }
    }
}
