/*
 * Adds a Guid-keyed section list that hides the data-level BranchSections of the same name.
 */
using System;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.LayerStackManager
{
    public interface IBranch : IBranchData
    {
        IReadOnlyHashedList<Guid, IBranchSection> BranchSections { get; }
    }
}
