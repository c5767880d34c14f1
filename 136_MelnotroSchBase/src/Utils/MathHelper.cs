using System;

namespace Melnotro.Sch.Base.Utils
{
    /// <summary>
    /// Number helpers the schematic parts share: a value held within a range (net48 has no
    /// Math.Clamp), and an absolute value that cannot overflow.
    /// </summary>
    public static class MathHelper
    {
        public static T Clamp<T>(T value, T min, T max) where T : IComparable<T>
        {
            if (value.CompareTo(min) < 0)
            {
                return min;
            }

            return value.CompareTo(max) > 0 ? max : value;
        }

        /// <summary>
        /// The absolute value; int.MinValue, whose absolute value an int cannot hold, gives int.MaxValue.
        /// </summary>
        public static int AbsSafe(int value)
        {
            return value == int.MinValue ? int.MaxValue : Math.Abs(value);
        }
    }
}
