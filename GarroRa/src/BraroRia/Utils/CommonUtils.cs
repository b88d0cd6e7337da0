using System;

namespace BraroRia.Utils
{
    /// <summary>The counting rules of the highway tables.</summary>
    public static class CommonUtils
    {
        /// <summary>One point for each unit of the capacity, a part counting as one: 4.2 gives 5.</summary>
        public static int GetTallyAmount(double capacity)
        {
            return (int)Math.Ceiling(capacity);
        }

        /// <summary>One point for each amount of the capacity, a part counting as one: amount 200, capacity 450 give 3.</summary>
        public static int GetBetweenAmount(double amount, double capacity)
        {
            if (amount <= 0)
            {
                throw new ArgumentOutOfRangeException("amount");
            }

            return (int)Math.Ceiling(capacity / amount);
        }
    }
}
