/*
 * Read-only view of a branch: Guid identity, optional parent branch id, name, description, and its
 * sections keyed by Guid.
 */
using System;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.LayerStackManager
{
    public interface IBranchData
    {
        Guid Id { get; }

        Guid? ParentBranchId { get; }

        string Name { get; }

        string Description { get; }

        IReadOnlyHashedList<Guid, IBranchSectionData> BranchSections { get; }
    }
}
