/*
 * Caches values in memory briefly under case-insensitive keys: Get and Put both lowercase the key,
 * so "Repo" and "repo" share one entry, and each entry expires CachedItemExpiryInSec seconds after
 * its Put. Failures stay inside: Get returns default, and Put stores nothing.
 */
using System;
using System.Runtime.Caching;
using Melnotro.Vcs.Git.Contracts.Interfaces.Services;

#nullable enable
namespace Melnotro.Vcs.Git.Services
{
    public class MemoryCacheService : ICacheService
    {
        private readonly System.Runtime.Caching.MemoryCache cache;

        public const int CachedItemExpiryInSec = 10;

        public MemoryCacheService()
        {
            cache = new MemoryCache(Guid.NewGuid().ToString());
        }

        public T? Get<T>(string? key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return default;
            }

            var unifiedKey = GetUnifiedKey(key);
            try
            {
                // A missing key gives null, and an entry of the wrong type makes the cast throw,
                // which ends in default.
                return (T)cache.Get(unifiedKey);
            }
            catch (Exception)
            {
                return default;
            }
        }

        public void Put<T>(string? key, T? entity)
        {
            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            var unifiedKey = GetUnifiedKey(key);
            
            try
            {
                // Expiry is absolute, so a repeated Put for the same key resets it.
                var cacheItemPolicy = new CacheItemPolicy() { AbsoluteExpiration = DateTime.UtcNow.AddSeconds(CachedItemExpiryInSec) };
                cache.Set(unifiedKey, entity, cacheItemPolicy);
            }
            catch (Exception)
            {
                // ignored
            }
        }

        private string GetUnifiedKey(string key)
        {
            return key.ToLower();
        }
    }
}
