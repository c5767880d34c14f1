using System;
using System.Collections.Generic;

namespace DXP
{
    /// <summary>
    /// Reads a set the host hands over as the values of the enum T it holds.
    /// </summary>
    public static class SetHelper<T> where T : struct, Enum
    {
        /// <summary>
        /// The values of the first <paramref name="count"/> ordinals of T that the set holds; none for no set.
        /// </summary>
        public static HashSet<T> GetEnumSet(ITransportSet set, int count)
        {
            var result = new HashSet<T>();
            for (int ordinal = 0; set != null && ordinal < count; ordinal++)
            {
                if (set.Contains(ordinal))
                    result.Add((T)Enum.ToObject(typeof(T), ordinal));
            }
            return result;
        }
    }
}
