/*
 * Adds a typed stack id and redeclares LayerStackId, hiding the identical data-level member.
 */
using System;

namespace Melnotro.LayerStackManager
{
    public interface IBranchSectionStack : IBranchSectionStackData
    {
        BranchSectionStackId BranchSectionStackId { get; }

        Guid? LayerStackId { get; }
    }
}
