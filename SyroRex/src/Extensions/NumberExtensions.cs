using System;

namespace SyroRex.Extensions
{
    public static class NumberExtensions
    {
        /// <summary>The value rounded down to a whole number: 2.7 gives 2, -2.5 gives -3.</summary>
        public static int FloorValue(this double value)
        {
            return (int)Math.Floor(value);
        }
    }
}
