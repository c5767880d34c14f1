/*
 * Wraps System.Runtime.Caching.MemoryCache in a get-or-create API whose factory receives a
 * CacheEntryAdaptor, through which it sets an expiration or vetoes caching by disposing the entry.
 * On a miss the factory runs outside any lock, so concurrent callers may each run it.
 * AddOrGetExisting then keeps whichever value was stored first and hands that one back to
 * everyone.
 */
using System;
using System.Runtime.Caching;
using System.Threading.Tasks;

namespace Melnotro.Sdk.Ids.Jwt
{
    /// <summary>
    /// Simplified cache entry for compatibility with <see cref="MemoryCache"/>
    /// </summary>
    internal sealed class CacheEntryAdaptor : IDisposable
    {
        /// <summary>
        /// Used only when AbsoluteExpiration is null; for example, one day becomes UtcNow plus 24
        /// hours at insert time.
        /// </summary>
        public TimeSpan? AbsoluteExpirationRelativeToNow { get; set; }

        public DateTimeOffset? AbsoluteExpiration { get; set; }

        /// <summary>
        /// Set by Dispose; a disposed entry makes the adaptor return the created value without
        /// storing it.
        /// </summary>
        public bool Disposed { get; private set; }

        public void Dispose()
        {
            Disposed = true;
        }
    }

    /// <summary>
    /// Simplified memory cache for compatibility with <see cref="MemoryCache"/>
    /// </summary>
    internal sealed class MemoryCacheAdaptor<TItem>
    {
        /// <summary>
        /// A fresh GUID name gives each adaptor its own MemoryCache, so separate instances never
        /// see each other's keys.
        /// </summary>
        private readonly MemoryCache cache = new MemoryCache(Guid.NewGuid().ToString());

        public async Task<TItem> GetOrCreateAsync(string key, Func<CacheEntryAdaptor, Task<TItem>> factory)
        {
            // A stored value that is not a TItem counts as a miss, and the factory runs.
            if (cache.Get(key) is TItem cached)
            {
                return cached;
            }

            var entry = new CacheEntryAdaptor();
            var created = await factory(entry).ConfigureAwait(false);
            if (entry.Disposed)
            {
                return created;
            }

            // Precedence is absolute expiration, then now plus the relative span, then no
            // expiration at all.
            var expiration = entry.AbsoluteExpiration
                             ?? (entry.AbsoluteExpirationRelativeToNow.HasValue
                                 ? DateTimeOffset.UtcNow.Add(entry.AbsoluteExpirationRelativeToNow.Value)
                                 : ObjectCache.InfiniteAbsoluteExpiration);

            // AddOrGetExisting returns null when it inserted our value, or the value another
            // caller stored first, so the first stored value wins.
            return (TItem)(cache.AddOrGetExisting(key, created, expiration) ?? created);
        }

        /// <summary>
        /// Synchronous twin of GetOrCreateAsync with the same miss, veto and expiration rules.
        /// </summary>
        public TItem GetOrCreate(string key, Func<CacheEntryAdaptor, TItem> factory)
        {
            if (cache.Get(key) is TItem cached)
            {
                return cached;
            }

            var entry = new CacheEntryAdaptor();
            var created = factory(entry);
            if (entry.Disposed)
            {
                return created;
            }

            var expiration = entry.AbsoluteExpiration
                             ?? (entry.AbsoluteExpirationRelativeToNow.HasValue
                                 ? DateTimeOffset.UtcNow.Add(entry.AbsoluteExpirationRelativeToNow.Value)
                                 : ObjectCache.InfiniteAbsoluteExpiration);

            return (TItem)(cache.AddOrGetExisting(key, created, expiration) ?? created);
        }

        public bool Contains(string key)
        {
            return cache.Contains(key);
        }
    }
}
