using System;
using System.Linq;

namespace Garvifen.Lj
{
    /// <summary>
    /// Inclusive range that always keeps From no later than To. A setter that would break this
    /// throws.
    /// </summary>
    public class DateTimeRange
    {
        private DateTime _from;
        private DateTime _to;

        public DateTimeRange()
        {
            // To is set before From, so From's check against To passes at the start.
            To = DateTime.MaxValue;
            From = DateTime.MinValue;
        }

        /// <summary>
        /// Starts from the full range so each setter is checked against a bound that still permits
        /// it. Setting From when from is later than to still throws, from the To setter.
        /// </summary>
        public DateTimeRange(DateTime from, DateTime to)
            : this()
        {
            From = from;
            To = to;
        }

        public DateTime From
        {
            get { return _from; }
            set
            {
                if (ValidateRange(value, To))
                    _from = value;
                else
                    throw new InvalidOperationException("Дата начала не может быть больше даты конца");
            }
        }

        public DateTime To
        {
            get { return _to; }
            set
            {
                if (ValidateRange(From, value))
                    _to = value;
                else
                    throw new InvalidOperationException("Дата начала не может быть больше даты конца");
            }
        }

        public bool InRange(DateTime dateTime)
        {
            return dateTime >= From && dateTime <= To;
        }

        public static bool ValidateRange(DateTimeRange range)
        {
            return range.From <= range.To;
        }
        public static bool ValidateRange(DateTime from, DateTime to)
        {
            return from <= to;
        }
        
    }
}
