using System;
using System.Collections.Concurrent;
using System.Linq;

namespace Melnotro.Sdk.Ids.Services.Repositories
{
    /// <summary>
    /// Thread-safe dictionary of disposable values in which removing an entry disposes it and
    /// disposing the repository disposes every value still held. Adding never replaces an existing
    /// key.
    /// </summary>
    public sealed class DisposableObjectRepository<TKey, TValue> : IKeyValueRepository<TKey, TValue>, ICollectionCleaner<TKey>, IDisposable
        where TValue : IDisposable
    {
        private readonly ConcurrentDictionary<TKey, TValue> items = new ConcurrentDictionary<TKey, TValue>();
        
        private bool isDisposed;

        public bool TryAdd(TKey key, TValue entity)
        {
            return items.TryAdd(key, entity);
        }

        public bool TryGet(TKey key, out TValue value)
        {
            return items.TryGetValue(key, out value);
        }

        public bool TryRemove(TKey key)
        {
            // The value is disposed only after it has left the dictionary; on a miss nothing is
            // disposed.
            var result = items.TryRemove(key, out var value);
            value?.Dispose();

            return result;
        }

        public void Dispose()
        {
            if (isDisposed)
            {
                return;
            }

            isDisposed = true;

            // Disposes a snapshot of the values; the entries themselves stay in the dictionary.
            foreach (var value in items.Values.ToList())
            {
                value?.Dispose();
            }
        }
    }
}
