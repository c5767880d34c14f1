/*
 * Pairs the list of where-used entries with a flag saying whether every parent item was
 * accessible.
 */
using Melnotro.WhereUsed.Interfaces;

namespace Melnotro.WhereUsed.Models;

public class WhereUsedEntity(List<IWhereUsedData> data, bool allParentAccessible) : IWhereUsedEntity
{
    public List<IWhereUsedData> WhereUsedData { get; } = data;

    public bool IsAllParentItemsAccessible { get; } = allParentAccessible;
}
