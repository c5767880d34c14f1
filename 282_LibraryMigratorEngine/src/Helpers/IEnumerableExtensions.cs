/*
 * Sequence helpers. Chunk lazily slices a sequence into groups of at most chunkSize items, and
 * AggregateAsync folds a sequence through an awaited step, one item at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LibraryMigrator.Engine.Helpers
{
    public static class IEnumerableExtensions
    {
        public static IEnumerable<IEnumerable<T>> Chunk<T>(this IEnumerable<T> source, int chunkSize)
        {
            if (source == null)
            {
                throw new ArgumentOutOfRangeException(nameof(source));
            }
            if (chunkSize <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(chunkSize));
            }
            // Each chunk is a deferred Take over the remaining source, and the source is
            // enumerated again on every pass. With chunkSize 2, [1, 2, 3] yields [1, 2] and then
            // [3]; an empty source yields nothing.
            while (source.Any())
            {
                yield return source.Take(chunkSize);
                source = source.Skip(chunkSize);
            }
        }

        public static async Task<TAccumulate> AggregateAsync<TSource, TAccumulate>(
            this IEnumerable<TSource> source,
            TAccumulate seed,
            Func<TAccumulate, TSource, Task<TAccumulate>> func)
            {
                if (source == null)
                {
                    throw new ArgumentNullException(nameof(source));
                }

                if (func == null)
                {
                    throw new ArgumentNullException(nameof(func));
                }

                var result = seed;
                // Each step awaits the previous one before the next item is read, so steps never
                // overlap. An empty source returns seed.
                foreach (var item in source)
                {
                    result = await func(result, item);
                }

                return result;
            }
    }
}
