/*
 * Builds a ConstraintPinPairAdapter for every pin pair read from the flattened document, not only
 * for those stored in the constraints data. Pin pairs are matched to stored constraint pin pairs
 * by name. Matched ones get their constraints, constraint sets and derived rule adapters; the rule
 * adapters are appended to the caller's list, and the adapter is registered in the shared object
 * map so later collectors can resolve it by id.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.AdaptersUtils.Constraints;
using Melnotro.Sch.Core.Constraints;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors;

public class ConstraintPinPairAdaptersCollector : ConstraintObjectAdaptersCollector
{
    public ConstraintPinPairAdaptersCollector(DocumentFlattenedAdapter docFlattenedAdapter, IConstraintsData constraintsData, Action registerConstraintsDataChange)
        : base(docFlattenedAdapter, constraintsData, registerConstraintsDataChange)
    {
    }

    public List<ConstraintPinPairAdapter> Collect(IConstraintsDataEditor constraintsDataEditor, List<RuleAdapter> ruleAdapters, 
        Dictionary<Guid, ConstraintObjectAdapter> constraintObjectAdaptersMap)
    {
        var constraintPinPairAdapters = new List<ConstraintPinPairAdapter>();
        // Pin pairs are read from the document through its count and accessor, so the adapter list
        // follows document order.
        var pinPairs = UDMUtils.GetObjects<IPinPair>(DocFlattenedAdapter.DM_PinPairsCount(), DocFlattenedAdapter.DM_PinPair);
        foreach (var pinPair in pinPairs)
        {
            ConstraintPinPairAdapter constraintPinPairAdapter;
            var pinPairName = pinPair.DM_Name();
            // The constraint sets are looked up once and the result feeds both rule steps. Object
            // constraints are handled first, then the set constraints become scoped rules named
            // after the pin pair.
            if (ConstraintsData.TryGetConstraintPinPairByPinPairName(pinPairName, out var constraintPinPair))
            {
                constraintPinPairAdapter = new ConstraintPinPairAdapter(constraintPinPair.ObjectId, DocFlattenedAdapter, 
                    constraintsDataEditor, RegisterConstraintsDataChange, pinPairName, constraintPinPair.IsSource, constraintPinPair.PrimitivesUniqueIds);
                var constraintSetsIds = constraintPinPair.ConstraintSets;
                var doesObjectHaveAnyConstraintSetAssigned = TryGetConstraintsFromObjectConstraintSets(constraintSetsIds,
                    out var constraintsFromObjectConstraintSets);
                AddConstraintAndRuleAdaptersBasedOnConstraintsFromObject(constraintPinPairAdapter, 
                    constraintPinPair.Constraints, ruleAdapters, doesObjectHaveAnyConstraintSetAssigned, constraintsFromObjectConstraintSets);
                AddRuleAdaptersBasedOnConstraintsFromObjectConstraintSets(constraintPinPairAdapter, ruleAdapters, doesObjectHaveAnyConstraintSetAssigned, 
                    constraintsFromObjectConstraintSets, RuleScopesNamesUtils.ForPinPair(pinPairName));
                constraintSetsIds.ForEach(pinPairConstraintSetId => constraintPinPairAdapter.AddConstraintSet(pinPairConstraintSetId));
                // Dictionary.Add throws if this ObjectId is already in the map, so stored pin pair
                // ids must not clash with anything registered earlier.
                constraintObjectAdaptersMap.Add(constraintPinPairAdapter.ObjectId, constraintPinPairAdapter);
            }
            else
            {
                // A pin pair with no stored entry gets a fresh random id, is marked as not a
                // source and has no primitive ids. It is also left out of the object map, so
                // lookups by id elsewhere will not find it.
                constraintPinPairAdapter = new ConstraintPinPairAdapter(Guid.NewGuid(), DocFlattenedAdapter, 
                    constraintsDataEditor, RegisterConstraintsDataChange, pinPairName, false, Array.Empty<string>());
            }
            constraintPinPairAdapters.Add(constraintPinPairAdapter);
        }
        return constraintPinPairAdapters;
    }
}
