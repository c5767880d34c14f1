/*
 * Wraps each xNet differential pair in a ConstraintxNetDiffPairDataAdapter that carries its packed
 * scope, prefix, positive and negative net suffixes and xNets. Each adapter also gets the shared
 * owner document adapter, editor and change callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors;

public static class ConstraintxNetDiffPairAdaptersCollector
{
    public static List<ConstraintxNetDiffPairDataAdapter> Collect(IConstraintsData constraintsData, DocumentFlattenedAdapter ownerDocumentAdapter, 
        IConstraintsDataEditor constraintsDataEditor, Action registerConstraintsDataChange)
    {
        var constraintxNetDiffPairDataAdapters = new List<ConstraintxNetDiffPairDataAdapter>();
        // Null entries in XNetDiffPairs are dropped before wrapping, so the result can be shorter
        // than the source list but never holds a null adapter.
        var notNullDiffPairData = constraintsData.XNetDiffPairs.Where(d => d != null);
        foreach (var xNetDiffPair in notNullDiffPairData)
        {
            var constraintxNetDiffPairDataAdapter = new ConstraintxNetDiffPairDataAdapter(xNetDiffPair.PackedScope, xNetDiffPair.DiffPairPrefix, 
                xNetDiffPair.PositiveNetSuffix, xNetDiffPair.NegativeNetSuffix,xNetDiffPair.XNets, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange);
            constraintxNetDiffPairDataAdapters.Add(constraintxNetDiffPairDataAdapter);
        }
        return constraintxNetDiffPairDataAdapters;
    }
}
