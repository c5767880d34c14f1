/*
 * Builds a ConstraintxNetAdapter for each xNet in the constraints data and links it both ways to
 * its net and pin pair adapters already registered in the shared object map. The map must
 * therefore hold those adapters before Collect runs; ids that are missing, or that point to an
 * adapter of another type, are skipped. Each xNet then gets its constraints, constraint sets,
 * derived rule adapters and node adapters, and is itself registered in the map for later
 * collectors.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.AdaptersUtils.Constraints;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors;

public class ConstraintxNetAdaptersCollector : ConstraintObjectAdaptersCollector
{
    public ConstraintxNetAdaptersCollector(DocumentFlattenedAdapter docFlattenedAdapter, IConstraintsData constraintsData, 
        Action registerConstraintsDataChange) : base(docFlattenedAdapter, constraintsData, registerConstraintsDataChange)
    {
    }

    public List<ConstraintxNetAdapter> Collect(IConstraintsDataEditor constraintsDataEditor, List<RuleAdapter> ruleAdapters, 
        Dictionary<Guid, ConstraintObjectAdapter> constraintObjectAdaptersMap)
    {
        var constraintxNetAdapters = new List<ConstraintxNetAdapter>();
        var constraintxNets = ConstraintsData.ConstraintxNets;
        foreach (var xNet in constraintxNets)
        {
            var constraintxNetAdapter = new ConstraintxNetAdapter(xNet.ObjectId, DocFlattenedAdapter, 
                constraintsDataEditor, RegisterConstraintsDataChange, xNet.Name);
            foreach (var constraintNetsId in xNet.ConstraintNetsIds)
            {
                // The link is added on both sides, so the net adapter also knows which xNet
                // contains it.
                if (constraintObjectAdaptersMap.TryGetValue(constraintNetsId, out var constraintObjectAdapter)
                    && constraintObjectAdapter is ConstraintNetAdapter constraintNetAdapter)
                {
                    constraintxNetAdapter.AddConstraintNetAdapter(constraintNetAdapter);
                    constraintNetAdapter.AddConstraintxNetAdapter(constraintxNetAdapter);
                }
            }
            
            foreach (var constraintPinPairsId in xNet.ConstraintPinPairsIds)
            {
                if (constraintObjectAdaptersMap.TryGetValue(constraintPinPairsId, out var constraintObjectAdapter) 
                    && constraintObjectAdapter is ConstraintPinPairAdapter constraintPinPairAdapter)
                {
                    constraintxNetAdapter.AddConstraintPinPairAdapter(constraintPinPairAdapter);
                    constraintPinPairAdapter.AddConstraintxNetAdapter(constraintxNetAdapter);
                }
            }
            
            // The set constraints are looked up once and shared by both rule steps. A set
            // constraint of the same kind stops the xNet's own constraint from becoming a rule.
            var constraintSetsIds = xNet.ConstraintSets;
            var doesObjectHaveAnyConstraintSetAssigned = TryGetConstraintsFromObjectConstraintSets(constraintSetsIds,
                out var constraintsFromObjectConstraintSets);
            AddConstraintAndRuleAdaptersBasedOnConstraintsFromObject(constraintxNetAdapter, 
                xNet.Constraints, ruleAdapters, doesObjectHaveAnyConstraintSetAssigned, constraintsFromObjectConstraintSets);
            AddRuleAdaptersBasedOnConstraintsFromObjectConstraintSets(constraintxNetAdapter, ruleAdapters, doesObjectHaveAnyConstraintSetAssigned, 
                constraintsFromObjectConstraintSets, RuleScopesNamesUtils.ForxNet(xNet.Name));
            constraintSetsIds.ForEach(xNetConstraintSetId => constraintxNetAdapter.AddConstraintSet(xNetConstraintSetId));
            // Node adapters are collected after the constraints and sets are attached, using the
            // xNet adapter, the flattened document and the source xNet.
            constraintxNetAdapter.AddConstraintNodeAdapters(ConstraintxNetAdapterUtils.CollectConstraintNodeAdapters(constraintxNetAdapter, DocFlattenedAdapter, xNet));
            constraintxNetAdapters.Add(constraintxNetAdapter);
            // Registration comes last, and Dictionary.Add throws on a duplicate id.
            // ConstraintxNetClassAdaptersCollector resolves xNets through these entries.
            constraintObjectAdaptersMap.Add(constraintxNetAdapter.ObjectId, constraintxNetAdapter);
        }
        return constraintxNetAdapters;
    }
}
