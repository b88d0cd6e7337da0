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
    }
}
