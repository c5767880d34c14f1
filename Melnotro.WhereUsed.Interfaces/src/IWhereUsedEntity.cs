using System.Collections.Generic;

namespace Melnotro.WhereUsed.Interfaces;

/// <summary>
/// The result of a where-used query: the rows, and whether every parent item could be read.
/// </summary>
public interface IWhereUsedEntity
{
    List<IWhereUsedData> WhereUsedData { get; }

    bool IsAllParentItemsAccessible { get; }
}
