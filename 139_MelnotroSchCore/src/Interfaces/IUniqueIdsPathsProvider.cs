/*
 * Lists a schematic's unique-id paths and checks for one path using a caller-chosen string
 * comparison, such as ordinal ignore-case.
 */
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Interfaces;

public interface IUniqueIdsPathsProvider
{
    IEnumerable<string> GetAllUniqueIdsPaths(Layer2Id schematicId);

    bool ContainsUniqueIdsPath(Layer2Id schematicId, string uniqueIdsPath, StringComparison comparisonType);
}
