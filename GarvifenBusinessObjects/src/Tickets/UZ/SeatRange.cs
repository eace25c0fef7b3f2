using System;
using System.Linq;

namespace Garvifen.BusinessObjects.Tickets.UZ
{
    /// <summary>
    /// This is an inclusive range of seat numbers. It is parsed from text like "12-20".
    /// </summary>
    public struct SeatRange
    {
        public SeatRange(string input)
            : this()
        {
            // The text must hold exactly one '-'. A negative number adds a second dash and is
            // rejected.
            var rangeSplitted = input.Split(new []{'-'});
            if (rangeSplitted.Length != 2)
            {
                throw new System.ArgumentException("неправильные входящие параметры");
            }

            // Convert.ToInt32 throws a FormatException when either part is not a number.
            var rangeNumber = rangeSplitted.Select(o => Convert.ToInt32(o)).ToArray();

            // The order of the two numbers does not matter: "20-12" gives Min 12 and Max 20.
            this.Min = rangeNumber.Min();
            this.Max = rangeNumber.Max();
        }

        public int Min { get; private set; }
        public int Max { get; private set; }

        public bool ContainsNumber(int number)
        {
            return number >= this.Min && number <= this.Max;
        }

        public override string ToString()
        {
            return string.Format("{0}-{1}", Min, Max);
        }
    }
}
