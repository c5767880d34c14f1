/*
 * Adds a typed section id and a Guid-keyed stack list that hides the data-level Stacks.
 */
using System;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.LayerStackManager
{
    public interface IBranchSection : IBranchSectionData
    {
        BranchSectionId BranchSectionId { get; }

        IReadOnlyHashedList<Guid, IBranchSectionStack> Stacks { get; }

    }
}
