/*
 * Declares storage of T items addressed by string keys, where GetAll and RemoveAll select through
 * a predicate over keys rather than over items.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.VersionControl.Contracts.Interfaces.Cache
{
    public interface IManagedCacheStorage<T>
    {
        bool AddOrUpdate(T obj);
        T Get(string key);
        IReadOnlyCollection<T> GetAll(Func<string, bool> keySearchCriteria);
        bool Remove(string key);
        IReadOnlyCollection<string> RemoveAll(Func<string, bool> keyRemoveCriteria);
    }
}
