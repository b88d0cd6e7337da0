using System;
using System.Collections.Generic;

namespace SyroRex.Utils
{
    public static class CollectionUtils
    {
        public static int Sum<T>(IEnumerable<T> source, Func<T, int> selector)
        {
            var sum = 0;
            foreach (var item in source)
                sum += selector(item);
            return sum;
        }

        /// <summary>A new list with the same items, which the caller may change freely.</summary>
        public static List<T> Copy<T>(this List<T> source)
        {
            return new List<T>(source);
        }
    }
}
