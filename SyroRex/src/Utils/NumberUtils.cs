using System;

namespace SyroRex.Utils
{
    public static class NumberUtils
    {
        /// <summary>The value, or replacement where the value is greater than limit.</summary>
        public static T IfGtBecome<T>(this T value, T limit, T replacement) where T : IComparable<T>
        {
            return value.CompareTo(limit) > 0 ? replacement : value;
        }

        /// <summary>
        /// current out of total as a whole percentage, rounded down and kept within 0..100.
        /// A total of zero or less gives 0.
        /// </summary>
        public static int GetPercentage(this int current, int total)
        {
            if (total <= 0)
                return 0;
            var percentage = (long)current * 100 / total;
            if (percentage < 0)
                return 0;
            if (percentage > 100)
                return 100;
            return (int)percentage;
        }
    }
}
