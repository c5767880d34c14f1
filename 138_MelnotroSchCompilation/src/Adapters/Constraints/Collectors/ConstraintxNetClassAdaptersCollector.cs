/*
 * Builds a ConstraintxNetClassAdapter for each xNet class in the constraints data and links it
 * both ways to the xNet adapters it lists. It relies on ConstraintxNetAdaptersCollector having
 * already registered those xNet adapters in the shared object map, so it must run after that
 * collector. Constraints, constraint sets and rule adapters are handled through the base class,
 * with rule scopes named after the class.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.AdaptersUtils.Constraints;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors;

public class ConstraintxNetClassAdaptersCollector : ConstraintObjectAdaptersCollector
{
    public ConstraintxNetClassAdaptersCollector(DocumentFlattenedAdapter docFlattenedAdapter, IConstraintsData constraintsData, 
        Action registerConstraintsDataChange) : base(docFlattenedAdapter, constraintsData, registerConstraintsDataChange)
    {
    }

    public List<ConstraintxNetClassAdapter> Collect(IConstraintsDataEditor constraintsDataEditor, List<RuleAdapter> ruleAdapters, 
        Dictionary<Guid, ConstraintObjectAdapter> constraintObjectAdaptersMap)
    {
        var constraintxNetClassAdapters = new List<ConstraintxNetClassAdapter>();
        var constraintxNetClasses = ConstraintsData.ConstraintxNetClasses;
        foreach (var xNetClass in constraintxNetClasses)
        {
            var constraintxNetClassAdapter = new ConstraintxNetClassAdapter(xNetClass.ObjectId, DocFlattenedAdapter, 
                constraintsDataEditor, RegisterConstraintsDataChange, xNetClass.Name, xNetClass.IsPredefined);
            // Ids that are absent from the map, or that belong to an adapter other than an xNet
            // adapter, are ignored. A class can therefore end up linked to fewer xNets than it
            // lists.
            foreach (var constraintxNetsId in xNetClass.ConstraintxNetsIds)
            {
                if (constraintObjectAdaptersMap.TryGetValue(constraintxNetsId, out var constraintObjectAdapter) 
                    && constraintObjectAdapter is ConstraintxNetAdapter constraintxNetAdapter)
                {
                    constraintxNetClassAdapter.AddConstraintxNet(constraintxNetAdapter);
                    constraintxNetAdapter.AddConstraintxNetClass(constraintxNetClassAdapter);
                }
            }
            
            var constraintSetsIds = xNetClass.ConstraintSets;
            var doesObjectHaveAnyConstraintSetAssigned = TryGetConstraintsFromObjectConstraintSets(constraintSetsIds,
                out var constraintsFromObjectConstraintSets);
            AddConstraintAndRuleAdaptersBasedOnConstraintsFromObject(constraintxNetClassAdapter, 
                xNetClass.Constraints, ruleAdapters, doesObjectHaveAnyConstraintSetAssigned, constraintsFromObjectConstraintSets);
            AddRuleAdaptersBasedOnConstraintsFromObjectConstraintSets(constraintxNetClassAdapter, ruleAdapters, doesObjectHaveAnyConstraintSetAssigned, 
                constraintsFromObjectConstraintSets, RuleScopesNamesUtils.ForxNetClass(xNetClass.Name));
            // Set ids are recorded on the adapter after the rule adapters are built, in the order
            // they are stored.
            constraintSetsIds.ForEach(xNetClassConstraintSetId => constraintxNetClassAdapter.AddConstraintSet(xNetClassConstraintSetId));
            constraintxNetClassAdapters.Add(constraintxNetClassAdapter);
            // The class adapter is registered under its ObjectId, and a duplicate id makes
            // Dictionary.Add throw.
            constraintObjectAdaptersMap.Add(constraintxNetClassAdapter.ObjectId, constraintxNetClassAdapter);
        }
        return constraintxNetClassAdapters;
    }
}
