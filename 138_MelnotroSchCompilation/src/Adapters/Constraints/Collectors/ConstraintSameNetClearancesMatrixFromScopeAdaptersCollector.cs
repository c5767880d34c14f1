/*
 * Creates same-net clearance matrix from-scope adapters and lets each one collect its own
 * sub-adapters, giving it access to the shared object adapter map. The output keeps the input
 * order, minus any skipped scopes.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors;

public static class ConstraintSameNetClearancesMatrixFromScopeAdaptersCollector
{
    public static List<ConstraintSameNetClearancesMatrixFromScopeAdapter> Collect(IEnumerable<IConstraintClearancesMatrixFromScope> fromScopes, 
        DocumentFlattenedAdapter ownerDocumentAdapter, 
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange, IReadOnlyDictionary<Guid, ConstraintObjectAdapter> constraintObjectAdaptersMap)
    {
        var constraintSameNetClearancesMatrixFromScopeAdapters = new List<ConstraintSameNetClearancesMatrixFromScopeAdapter>();
        foreach (var fromScope in fromScopes)
        {
            ConstraintObjectAdapter ownerConstraintObjectAdapter = null;
            // Predefined scopes are kept with a null owner adapter. Other scopes are kept only
            // when their ConstraintObjectId resolves in the map, so a scope that points at an
            // object never registered is silently dropped.
            if (!fromScope.IsPredefined() && !constraintObjectAdaptersMap.TryGetValue(fromScope.ConstraintObjectId, out ownerConstraintObjectAdapter))
            {
                continue;
            }
            var adapter = ConstraintSameNetClearancesMatrixFromScopeAdapter.CreateWithCollectingSubAdapters(fromScope,
                ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange, ownerConstraintObjectAdapter, constraintObjectAdaptersMap);
            constraintSameNetClearancesMatrixFromScopeAdapters.Add(adapter);
        }
        return constraintSameNetClearancesMatrixFromScopeAdapters;
    }
}
