/*
 * Builds a ConstraintClearancesMatrixToScopeAdapter, together with its sub-adapters, for each
 * to-scope that is predefined or whose ConstraintObjectId is found in the adapter map. Unresolved
 * scopes are dropped silently, so the object adapters must be collected before this runs.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors;

public static class ConstraintClearancesMatrixToScopeAdaptersCollector
{
    public static List<ConstraintClearancesMatrixToScopeAdapter> Collect(
        IEnumerable<IConstraintClearancesMatrixToScope> toScopes,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange,
        IReadOnlyDictionary<Guid, ConstraintObjectAdapter> constraintObjectAdaptersMap)
    {
        var constraintClearancesMatrixToScopeAdapters = new List<ConstraintClearancesMatrixToScopeAdapter>();

        foreach (var toScope in toScopes)
        {
            ConstraintObjectAdapter? constraintObjectAdapter = null;

            // For a predefined scope the lookup is short-circuited and a null adapter is passed to
            // the factory.
            if (toScope.IsPredefined() ||
                constraintObjectAdaptersMap.TryGetValue(toScope.ConstraintObjectId, out constraintObjectAdapter))
            {
                // Unlike the from-scope path, the map itself is not passed on; only the resolved
                // adapter goes to the factory.
                var constraintClearancesMatrixToScopeAdapter = ConstraintClearancesMatrixToScopeAdapter.CreateWithCollectingSubAdapters(toScope, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange, constraintObjectAdapter);

                constraintClearancesMatrixToScopeAdapters.Add(constraintClearancesMatrixToScopeAdapter);
            }
        }

        return constraintClearancesMatrixToScopeAdapters;
    }
}
