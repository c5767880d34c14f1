/*
 * Tracks, per key, a set of handles that each stay active until disposed, so Contains reports
 * whether any undisposed handle remains for a key. Create and Clear both prune inactive handles
 * and empty keys afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ConstraintsManager.Module.Services;

internal class TypedDisposableContainer<T>
{
    private readonly Dictionary<T, HashSet<DisposableItem>> container = [];

    public IDisposable Create(T argument)
    {
        DisposableItem item = new();
        if (!container.TryGetValue(argument, out HashSet<DisposableItem> set))
        {
            container.Add(argument, set = []);
        }

        set.Add(item);
        ClearDisposed();

        return item;
    }

    /// <summary>
    /// Disposes every handle for the key and drops the key; handles given out earlier then report
    /// inactive.
    /// </summary>
    public void Clear(T argument)
    {
        if (container.TryGetValue(argument, out HashSet<DisposableItem> set))
        {
            foreach (DisposableItem item in set)
            {
                item.Dispose();
            }

            container.Remove(argument);
        }

        ClearDisposed();
    }

    public bool Contains(T argument)
    {
        if (container.TryGetValue(argument, out HashSet<DisposableItem> set))
        {
            return set.Any(one => one.IsActive);
        }

        return false;
    }

    private void ClearDisposed()
    {
        // Iterates over a copied key list, because removing keys while enumerating the dictionary
        // directly would throw.
        foreach (T key in container.Keys.ToList())
        {
            container[key].RemoveWhere(item => !item.IsActive);
            if (container[key].Count == 0)
            {
                container.Remove(key);
            }
        }
    }
}

internal class DisposableItem : IDisposable
{
    public bool IsActive = true;

    public void Dispose()
    {
        IsActive = false;
    }
}
