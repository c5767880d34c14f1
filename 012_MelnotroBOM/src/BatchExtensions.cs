/*
 * Splits a sequence lazily into consecutive lists of at most batchSize items, reading the source
 * through one enumerator per enumeration.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.BOM;

public static class BatchExtensions
{
    public static IEnumerable<IEnumerable<T>> Batch<T>(this IEnumerable<T> items, int batchSize) =>
        new BatchHelper<T>(items, batchSize);

    private sealed class BatchHelper<T> : IEnumerable<IEnumerable<T>>
    {
        private readonly IEnumerable<T> items;
        private readonly int batchSize;

        /// <summary>
        /// Shared by GetEnumerator and GetNextBatch: each MoveNext sets it, and the outer loop
        /// reads it to decide whether another batch follows.
        /// </summary>
        private bool hasMoreItems;

        public BatchHelper(IEnumerable<T> items, int batchSize)
        {
            this.items = items;
            this.batchSize = batchSize;
        }

        public IEnumerator<IEnumerable<T>> GetEnumerator()
        {
            using var enumerator = items.GetEnumerator();
            // An empty source makes this false, so no batch is produced.
            hasMoreItems = enumerator.MoveNext();

            while (hasMoreItems)
            {
                // ToList drains the batch before it is handed out, so the enumerator already rests
                // on the next batch's first item. For example, five items with size 2 give [a,b],
                // [c,d], [e].
                yield return GetNextBatch(enumerator).ToList();
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private IEnumerable<T> GetNextBatch(IEnumerator<T> enumerator)
        {
            for (var i = 0; i < batchSize; i++)
            {
                yield return enumerator.Current;

                hasMoreItems = enumerator.MoveNext();
                if (!hasMoreItems)
                {
                    yield break;
                }
            }
        }
    }
}
