using System;
using System.Collections.Generic;
using System.Linq;

namespace DXP
{
    /// <summary>
    /// Reads a set the host hands over as the values of the enum T it holds.
    /// </summary>
    public static class SetHelper<T> where T : struct, Enum
    {
        /// <summary>
        /// The bit mask of the first count values of the set, one bit per ordinal (the form
        /// TransportSet reads).
        /// </summary>
        public static byte[] GetSetMask(IEnumerable<T> set, int count)
        {
            var ordinals = new List<int>();
            foreach (var value in set)
            {
                if (ordinals.Count == count)
                {
                    break;
                }

                ordinals.Add(Convert.ToInt32(value));
            }

            var mask = new byte[ordinals.Count == 0 ? 0 : ordinals.Max() / 8 + 1];
            foreach (var ordinal in ordinals)
            {
                mask[ordinal / 8] |= (byte)(1 << (ordinal % 8));
            }

            return mask;
        }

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
