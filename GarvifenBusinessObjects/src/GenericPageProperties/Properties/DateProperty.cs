using Newtonsoft.Json;
using System;

namespace Garvifen.BusinessObjects.GenericPageProperties.Properties
{
    /// <summary>
    /// Date field held as separate parts, with optional bounds for input.
    /// </summary>
    public class DateProperty : Property
    {
        public int? Year { get; set; }
        public int? Month { get; set; }
        public int? Day { get; set; }

        /// <summary>
        /// The bounds are for entry only; they play no part in serializing.
        /// </summary>
        public DateTime? MaxDate { get; set; }
        public DateTime? MinDate { get; set; }

        /// <summary>
        /// Stored form is "Year|Month|Day". Example: "2024|3|15".
        /// </summary>
        public override string SerializeValue()
        {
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
        /// JSON form with Year, Month and Day; the bounds are left out.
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
