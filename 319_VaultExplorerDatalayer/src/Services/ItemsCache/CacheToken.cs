/*
 * Wraps the string key under which a folder's cached search results are stored; Validate rejects a
 * null or whitespace-only key before any lookup.
 */
using System;

namespace VaultExplorer.Datalayer.Services.ItemsCache
{
    public struct CacheToken
    {
        public CacheToken(string cacheID)
        {
            this.CacheID = cacheID;
        }

        public string CacheID { get; private set; }

        /// <summary>
        /// Default value, so its CacheID is null and Validate throws for it.
        /// </summary>
        public static CacheToken None;

        public void Validate()
        {
            if (this.CacheID == null)
            {
                throw new InvalidOperationException("Cache ID cannot be null!");
            }
            if (this.CacheID != null && string.IsNullOrWhiteSpace(this.CacheID))
            {
                throw new InvalidOperationException("Cache ID cannot be empty!");
            }
        }
    }
}
