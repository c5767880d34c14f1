using System;
using System.Collections.Generic;
using System.Linq;

namespace CSharpPlugin.SDK
{
    /// <summary>
    /// This class keeps track of SDK Object Adapters created for a given board's data model. It manages their lifetime by
    /// holding a weak reference to them. Adapters are allowed to be garbage collected if there are no other references to them other than the weak one
    /// help by the cache.
    /// </summary>
    internal class SdkAdapterCache : IDisposable
    {
        // Size of the cache after which a cleanup is performed: this is to prevent a memory leak due to the fact that
        // wroks reference is kept to the adapters, so until them get garbage collected, the entry stays in the cache.
        // We can't check which are garbage collected efficiently, because the cache is a dictionary that can only be accessed
        // via the object key.
        //
        // Therefore we check once in a while if entries in the cache point to dead objects and remove them in such a case as a part
        // of a periodic cleanup.
        private static readonly int CleanupSizeThreshold = 1000;

        // Time interval that triggers the periodic cleanup of dead object references. See the comment above for
        // the explanation.
        private static readonly TimeSpan CleanupTimeThreshold = TimeSpan.FromMinutes(1);

        private readonly SdkAdapterFactory adapterFactory;
        private readonly object publicLock = new object();
        private readonly Dictionary<object, WeakReference<SdkObjectAdapter>> cache = new Dictionary<object, WeakReference<SdkObjectAdapter>>();

        // When number of cache entries goes over this threshold, cleanup is performed.
        private int nextCleanupSize;

        // Time interval after which the cleanup of dead object references is performed. Needed to prevent a memory leak due to
        // keeping (week) references to objects we don't need anymore in the cache. The cleanup is triggered by cache accesses.
        private DateTime nextCleanupTime;

        private bool isDisposed;

        /// <summary>
        /// Creates an adapter cache for a given document.
        /// </summary>
        public SdkAdapterCache(SdkAdapterFactory adapterFactory)
        {
            this.adapterFactory = adapterFactory;
            this.nextCleanupSize = CleanupSizeThreshold;
            this.nextCleanupTime = DateTime.Now + CleanupTimeThreshold;
        }

        public void Dispose()
        {
            lock (publicLock)
            {
                cache.Clear();
                isDisposed = true;
            }
        }

        public SdkObjectAdapter GetAdapter(object obj)
        {
            lock (publicLock)
            {
                if(isDisposed)
                {
                    throw new ObjectDisposedException(nameof(SdkAdapterCache));
                }
                
                // A key can still be present after its adapter was collected; in that case a new
                // adapter is created below and replaces the dead weak reference under the same
                // key.
                if(cache.TryGetValue(obj, out WeakReference<SdkObjectAdapter> weakRef) && weakRef.TryGetTarget(out SdkObjectAdapter adapter) && adapter != null)
                {
                    // Cleanup also runs on cache hits, so that dead entries are removed even when
                    // no new adapters are being created.
                    CleanupIfNeed();
                    return adapter;
                }

                // The factory throws for null or unsupported object types, and in that case
                // nothing is stored in the cache.
                adapter = adapterFactory.CreataAdapter(obj);
                // Value-type keys such as SdkComponent are boxed, so lookups depend on value
                // equality: equal IDs map to the same adapter.
                cache[obj] = new WeakReference<SdkObjectAdapter>(adapter);
                
                CleanupIfNeed();
                return adapter;
            }
        }

        /// <summary>
        /// Callers outside GetAdapter reach this without holding publicLock, so the threshold check
        /// itself runs unlocked; only Cleanup takes the lock.
        /// </summary>
        public void CleanupIfNeed()
        {
            //  Perform cleanup only if we exceed a threshold number of cache entries (i.e., there's a high chance that there are
            //  dead objects that should be removed.
            //  We also do a timed cleanup, since if the number of entries never exceeds the threshold value,
            //  we wont't do the cleanup of dead objects with the first condition ever and this may lead to a memory leak.
            //  (both time and size aren't large, so the periodic cleanup shouldn't affect performance dramatically).
            if(cache.Count >= nextCleanupSize || DateTime.Now >= nextCleanupTime)
            {
                Cleanup();
            }
        }

        private void Cleanup()
        {
            lock (publicLock)
            {
                // The dead keys are copied into a list first, because removing entries while
                // enumerating the dictionary would throw.
                foreach(var deadReferenceKey in cache.Where(x => !x.Value.TryGetTarget(out _)).ToList())
                {
                    cache.Remove(deadReferenceKey.Key);
                }

                // The next size threshold is relative to the live entry count. For example, 1200
                // live entries after a cleanup move the next size-triggered cleanup to 2200.
                nextCleanupSize = cache.Count + CleanupSizeThreshold;
                nextCleanupTime = DateTime.Now + CleanupTimeThreshold;
            }
        }
    }
}
