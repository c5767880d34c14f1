using System.Collections.Generic;

namespace Melnotro.Infrastructure.Collections
{
    /// <summary>
    /// A read-only list whose items are also found by a key each item carries.
    /// </summary>
    public interface IReadOnlyHashedList<TKey, TItem> : IReadOnlyHashedCollection<TKey, TItem>, IReadOnlyList<TItem>
    {
        int IndexOf(TItem item);
    }
}
