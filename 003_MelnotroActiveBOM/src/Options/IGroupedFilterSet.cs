/*
 * Keeps one filter string per group key, with TryGetValue for keys that may be absent.
 */
#region Using directives
using System.Collections.Generic;
#endregion

namespace Melnotro.ActiveBOM.Options
{
    public interface IGroupedFilterSet<TGroupKey>
    {
        string this[TGroupKey key] { get; set; }

        IEnumerable<TGroupKey> Keys { get; }

        void Clear();

        bool TryGetValue(TGroupKey key, out string value);
    }
}
