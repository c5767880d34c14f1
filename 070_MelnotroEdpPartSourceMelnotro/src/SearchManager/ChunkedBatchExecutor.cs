/*
 * Fetches values for many keys by removing duplicates, splitting them into groups of ten and
 * running one batch request per group concurrently, then merging the parsed pairs into one
 * dictionary. Subclasses build, execute and parse the requests, and they can override hooks that
 * filter keys or skip a request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Edp.PartSource.Melnotro.SearchManager
{
    internal abstract class ChunkedBatchExecutor<TKey, TValue, TBatchRequest, TBatchResponse>
        where TBatchResponse : new()
    {
        public const int ChunkSize = 10;

        protected abstract TBatchRequest MakeRequest(IEnumerable<TKey> keys);
        protected abstract IEnumerable<KeyValuePair<TKey, TValue>> ParseResponse(IEnumerable<TKey> keys, TBatchResponse response);
        protected abstract Task<TBatchResponse> Execute(TBatchRequest request, CancellationToken cancellationToken);

        public IDictionary<TKey, TValue> Run(IEnumerable<TKey> keys, CancellationToken cancellationToken)
        {
            // Blocks on RunAsync, so failures come out wrapped in an AggregateException.
            return RunAsync(keys, cancellationToken).Result;
        }

        public async Task<IDictionary<TKey, TValue>> RunAsync(
            IEnumerable<TKey> keys, CancellationToken cancellationToken)
        {
            // Distinct runs before chunking, so each key lands in one chunk. Example: 25 keys make
            // chunks of 10, 10 and 5, all started at once. ToDictionary throws if the parsers
            // yield a duplicate key.
            return (await Task.WhenAll(SplitByChunks(keys.Distinct())
                  .Select((keysPart) => { return DoSingleTask(keysPart, cancellationToken); })).ConfigureAwait(false))
                  .SelectMany(p => p).ToDictionary(item => item.Key, item => item.Value);
        }

        protected virtual IEnumerable<IList<TKey>> SplitByChunks(IEnumerable<TKey> keys)
        {
            return ChunkBy(keys, ChunkSize);
        }

        protected virtual async Task<IEnumerable<KeyValuePair<TKey, TValue>>> DoSingleTask(
            IEnumerable<TKey> keys, CancellationToken cancellationToken)
        {
            var keysList = GetValidKeys(keys).ToList();
            // Checked before the request is built, so a cancelled run starts no further calls.
            cancellationToken.ThrowIfCancellationRequested();

            var request = MakeRequest(keysList);
            var response = new TBatchResponse();
            // If validation fails, no call is made and ParseResponse gets a freshly constructed
            // response.
            if (ValidateRequest(request))
            {
                response = await Execute(request, cancellationToken).ConfigureAwait(false);
            }
            return ParseResponse(keysList, response);
        }

        protected virtual IEnumerable<TKey> GetValidKeys(IEnumerable<TKey> keys)
        {
            return keys;
        }

        protected virtual bool ValidateRequest(TBatchRequest request)
        {
            return request != null;
        }

        private static IEnumerable<IList<T>> ChunkBy<T>(IEnumerable<T> source, int chunkSize)
        {
            // Index / chunkSize numbers the groups: with size 10, indices 0-9 form group 0 and
            // 10-19 form group 1.
            return source
                .Select((x, i) => new { Index = i, Value = x })
                .GroupBy(x => x.Index / chunkSize)
                .Select(x => x.Select(v => v.Value).ToList())
                .ToList();
        }
    }
}
