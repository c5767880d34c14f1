/*
 * Splits a list into consecutive chunks by grouping each item's index divided by chunkSize.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Alnevio.System
{
    public static class ListExtensions
    {
        public static List<List<T>> ChunkBy<T>(this List<T> source, int chunkSize)
        {
            // Example: 5 items with chunkSize 2 give [0,1], [2,3], [4].
            return source
            .Select((x, i) => new { Index = i, Value = x })
            .GroupBy(x => x.Index / chunkSize)
            .Select(x => x.Select(v => v.Value).ToList())
            .ToList();
        }
    }
}
