/*
 * Builds a ConstraintClearancesMatrixFromScopeAdapter, together with its sub-adapters, for each
 * from-scope whose target can be resolved. A scope is kept when it is predefined or when its
 * ConstraintObjectId is present in the adapter map. Any other scope is dropped without error, so
 * the map must already hold the object adapters.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors;

public static class ConstraintClearancesMatrixFromScopeAdaptersCollector
{
    public static List<ConstraintClearancesMatrixFromScopeAdapter> Collect(
        IEnumerable<IConstraintClearancesMatrixFromScope> fromScopes,
        DocumentFlattenedAdapter ownerDocumentAdapter,
        IConstraintsDataEditor constraintsDataEditor,
        Action registerConstraintsDataChange,
        IReadOnlyDictionary<Guid, ConstraintObjectAdapter> constraintObjectAdaptersMap)
    {
        var constraintClearancesMatrixFromScopeAdapters = new List<ConstraintClearancesMatrixFromScopeAdapter>();

        foreach (IConstraintClearancesMatrixFromScope fromScope in fromScopes)
        {
            ConstraintObjectAdapter? constraintObjectAdapter = null;

            // The || short-circuits: for a predefined scope TryGetValue is never called and
            // constraintObjectAdapter stays null, which is what the factory then receives.
            if (fromScope.IsPredefined() ||
                constraintObjectAdaptersMap.TryGetValue(fromScope.ConstraintObjectId, out constraintObjectAdapter))
            {
                // The full map is passed on so the new adapter can resolve further objects for its
                // sub-adapters.
                var constraintClearancesMatrixFromScopeAdapter = ConstraintClearancesMatrixFromScopeAdapter.CreateWithCollectingSubAdapters(fromScope, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange, constraintObjectAdapter, constraintObjectAdaptersMap);

                constraintClearancesMatrixFromScopeAdapters.Add(constraintClearancesMatrixFromScopeAdapter);
            }
        }

        return constraintClearancesMatrixFromScopeAdapters;
    }
}
