/*
 * A read-only collection with a Contains test added.
 */
using System.Collections.Generic;

namespace Melnotro.BOM
{
    public interface IContainsCollection<T> : IReadOnlyCollection<T>
    {
        bool Contains(T item);
    }
}
