/*
 * Thread-safe keyed store built on a private System.Runtime.Caching.MemoryCache, made unique per
 * instance by a GUID name. Keys are normalised by GetUnifiedKey before every access, and every
 * operation runs under one lock. Each entry expires one hour after its last AddOrUpdate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Caching;
using Melnotro.VersionControl.Contracts.Interfaces.Cache;

namespace Melnotro.VersionControl.DomainServices.Cache
{
    public class ManagedMemoryCache<T> : IManagedCacheStorage<T> where T : ICacheObject
    {
        private readonly bool isCaseSensitiveKey;
        private readonly MemoryCache cache;
        private readonly object operationLock = new object();

        public ManagedMemoryCache(bool isCaseSensitiveKey)
        {
            this.isCaseSensitiveKey = isCaseSensitiveKey;
            cache = new MemoryCache(Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Empty keys are refused. The old entry is removed first because MemoryCache.Add leaves an
        /// existing entry in place and returns false.
        /// </summary>
        public bool AddOrUpdate(T obj)
        {
            if (string.IsNullOrEmpty(obj.Key))
            {
                return false;
            }

            lock (operationLock)
            {
                string unifiedKey = GetUnifiedKey(obj.Key);
                cache.Remove(unifiedKey);
                return cache.Add(unifiedKey, obj, GetDefaultExpiryDate());
            }
        }

        public T Get(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return default(T);
            }

            T result;
            lock (operationLock)
            {
                string unifiedKey = GetUnifiedKey(key);
                result = (T)cache.Get(unifiedKey);
            }

            return result;
        }

        public bool Remove(string key)
        {
            lock (operationLock)
            {
                string unifiedKey = GetUnifiedKey(key);
                return cache.Remove(unifiedKey) != null;
            }
        }

        public IReadOnlyCollection<string> RemoveAll(Func<string, bool> keyRemoveCriteria)
        {
            var removedKeys = new List<string>();
            lock (operationLock)
            {
                // Stored keys are already unified, so the criteria sees them in the same form.
                // Matches are copied to a list first, so the cache is not modified while it is
                // being enumerated.
                List<string> allKeys =
                    cache.Where(item => keyRemoveCriteria(GetUnifiedKey(item.Key)))
                        .Select(x => x.Key)
                        .ToList();

                // Only keys whose removal actually found an entry are reported.
                removedKeys.AddRange(allKeys.Where(key => cache.Remove(GetUnifiedKey(key)) != null));
            }
            return removedKeys.AsReadOnly();
        }

        public IReadOnlyCollection<T> GetAll(Func<string, bool> keySearchCriteria)
        {
            List<T> allKeys;
            lock (operationLock)
            {
                allKeys =
                    cache.Where(item => keySearchCriteria(GetUnifiedKey(item.Key)))
                        .Select(x => x.Value)
                        .Cast<T>()
                        .ToList();
            }
            return allKeys.AsReadOnly();
        }

        private static DateTime GetDefaultExpiryDate()
        {
            // Absolute expiry measured from local time; re-adding an entry restarts its hour.
            return DateTime.Now.AddHours(1);
        }

        /// <summary>
        /// Turns the alternate separator into the primary one and lowercases the key when keys are
        /// case-insensitive. For example, C:/Proj/A.SchDoc becomes c:\proj\a.schdoc on Windows.
        /// </summary>
        private string GetUnifiedKey(string key)
        {
            string resultKey = key.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
            if (!isCaseSensitiveKey)
            {
                resultKey = resultKey.ToLower();
            }

            return resultKey;
        }
    }
}
