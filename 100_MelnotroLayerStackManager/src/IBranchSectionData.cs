/*
 * Read-only branch section data: Guid identity, name, optional parent section id, and its stacks
 * keyed by Guid.
 */
using System;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.LayerStackManager
{
    public interface IBranchSectionData
    {
        Guid Id { get; }

        string Name { get; }

        Guid? ParentSectionId { get; }

        IReadOnlyHashedList<Guid, IBranchSectionStackData> Stacks { get; }
    }
}
