using System;
using System.Collections.Generic;

namespace Melnotro.Data.Dimensional
{
    /// <summary>
    /// Sums of lengths (a stack's thickness from its layers), in the unit of the first length.
    /// </summary>
    public static class LengthValueExtensions
    {
        public static LengthValue Sum<T>(this IEnumerable<T> source, Func<T, LengthValue> selector)
        {
            LengthValue? sum = null;
            foreach (var item in source)
            {
                var value = selector(item);
                sum = sum.HasValue ? sum.Value + value : value;
            }

            return sum ?? LengthValue.Zero;
        }

        /// <summary>The sum of currents (a load's pins), in the unit of the first current.</summary>
        public static ElectricCurrentValue Sum<T>(this IEnumerable<T> source, Func<T, ElectricCurrentValue> selector)
        {
            ElectricCurrentValue? sum = null;
            foreach (var item in source)
            {
                var value = selector(item);
                sum = sum.HasValue ? sum.Value + value : value;
            }

            return sum ?? ElectricCurrentValue.Zero;
        }
    }
}
