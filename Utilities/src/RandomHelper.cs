using System;

namespace Utilities
{
    public static class RandomHelper
    {
        /// <summary>
        /// Seeded from two clocks mixed with XOR. The instance is shared and Random is not
        /// thread-safe, so callers on several threads share this state.
        /// </summary>
        public static Random RandomGenerator { get; private set; } =
            new Random(DateTime.Now.Millisecond ^ Environment.TickCount);

        /// <summary>
        /// max is exclusive: Get(1, 3) returns 1 or 2.
        /// </summary>
        public static int Get(int min, int max)
        {
            return RandomGenerator.Next(min, max);
        }
    }
}
