using Melnotro.Edp.ComponentSearch.Interfaces.CachingService;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.CachingService
{
    /// <summary>
    /// Clears the components panel's cache when the user asks (the host's cache manager): files in
    /// use are left for the next start, which deletes the cache first.
    /// </summary>
    public class CacheClearer
    {
        private readonly IDbCachingManager cachingManager;

        public CacheClearer(IDbCachingManager cachingManager)
        {
            this.cachingManager = cachingManager;
        }

        public long GetCacheSize() => cachingManager.GetCacheSize();

        public void Run()
        {
            if (!cachingManager.DeleteCache())
            {
                cachingManager.MarkForDeletion();
            }
        }

        public void DeletePersistentCacheIfNeeded()
        {
            if (cachingManager.IsDeletionPending)
            {
                cachingManager.DeleteCache();
            }
        }
    }
}
