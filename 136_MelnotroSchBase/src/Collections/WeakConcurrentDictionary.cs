/*
 * Thread-safe map that holds each value through a weak reference, so a stored value can be
 * garbage-collected while its key remains.
 */
using System;
using System.Collections.Concurrent;

namespace Melnotro.Sch.Base.Collections
{
    public class WeakConcurrentDictionary<TKey, TValue> where TValue : class
    {
        private readonly ConcurrentDictionary<TKey, WeakReference<TValue>> innerDictionary =
            new ConcurrentDictionary<TKey, WeakReference<TValue>>();

        public bool TryAdd(TKey key, TValue value)
        {
            return innerDictionary.TryAdd(key, new WeakReference<TValue>(value));
        }

        public bool TryRemove(TKey key, out TValue? value)
        {
            value = null;
            if (innerDictionary.TryRemove(key, out var weakReference))
            {
                // Returns true whenever the key was removed, even if its target was already
                // collected; value then stays null.
                weakReference.TryGetTarget(out value);
                return true;
            }
            return false;
        }

        public bool TryGetValue(TKey key, out TValue? value)
        {
            value = null;
            // Returns false both for a missing key and for a collected target, and the stale entry
            // stays in place.
            return innerDictionary.TryGetValue(key, out var weakReference) && weakReference.TryGetTarget(out value);
        }
    }
}
