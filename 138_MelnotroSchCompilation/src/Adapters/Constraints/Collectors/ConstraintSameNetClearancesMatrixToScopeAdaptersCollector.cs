/*
 * Creates same-net clearance matrix to-scope adapters and returns them typed as the base
 * ConstraintClearancesMatrixToScopeAdapter. Unlike the from-scope collector, it uses the object
 * map only to resolve owners and does not pass the map on to the created adapters.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors;

public static class ConstraintSameNetClearancesMatrixToScopeAdaptersCollector
{
    public static List<ConstraintClearancesMatrixToScopeAdapter> Collect(IEnumerable<IConstraintClearancesMatrixToScope> toScopes, 
        DocumentFlattenedAdapter ownerDocumentAdapter, 
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange, IReadOnlyDictionary<Guid, ConstraintObjectAdapter> constraintObjectAdaptersMap)
    {
        var constraintSameNetClearancesMatrixToScopeAdapters = new List<ConstraintClearancesMatrixToScopeAdapter>();
        foreach (var toScope in toScopes)
        {
            ConstraintObjectAdapter ownerConstraintObjectAdapter = null;
            // Same filter as for from-scopes: predefined scopes keep a null owner, and other
            // scopes are dropped unless their ConstraintObjectId is found in the map.
            if (!toScope.IsPredefined() && !constraintObjectAdaptersMap.TryGetValue(toScope.ConstraintObjectId, out ownerConstraintObjectAdapter))
            {
                continue;
            }
            ConstraintClearancesMatrixToScopeAdapter sameNetClearancesMatrixToScopeAdapter = ConstraintSameNetClearancesMatrixToScopeAdapter.CreateWithCollectingSubAdapters(toScope,
                ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange, ownerConstraintObjectAdapter);
            constraintSameNetClearancesMatrixToScopeAdapters.Add(sameNetClearancesMatrixToScopeAdapter);
        }
        return constraintSameNetClearancesMatrixToScopeAdapters;
    }
}
