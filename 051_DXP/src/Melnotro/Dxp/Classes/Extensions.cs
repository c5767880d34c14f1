using System;
using System.Collections.Generic;

namespace Melnotro.Dxp.Classes
{
    public static class Extensions
    {
        /// <summary>
        /// A host list read through its count and indexed getter, as a sequence; none for a count
        /// of 0 or less.
        /// </summary>
        public static IEnumerable<T> GetEnumerable<T>(this int count, Func<int, T> getItem)
        {
            for (var i = 0; i < count; i++)
            {
                yield return getItem(i);
            }
        }
    }
}
