/*
 * Grid columns, each a parameter name with an optional width, grouped under a key type, read and
 * replaced per key, with key enumeration and clearing.
 */
#region Using directives
using System.Collections.Generic;
#endregion

namespace Melnotro.ActiveBOM.Options
{
    public interface IGridColumnInfo
    {
        string ColumnParameterName { get; }

        int? Width { get; }
    }

    public interface IGroupedColumnSet<TGroupKey>
    {
        IReadOnlyList<IGridColumnInfo> this[TGroupKey key] { get; set; }

        IEnumerable<TGroupKey> Keys { get; }

        void Clear();
    }
}
