/*
 * Turns each xSignal class stored in the constraints data into a ConstraintxSignalClassAdapter.
 * Each adapter is linked both ways to the pin pair adapters already in the shared object-id map.
 * It then gets the class's own constraints, rule adapters from the class and its constraint sets,
 * and the constraint set ids. Finally it is registered in that same map, so collectors that run
 * later can resolve it by ObjectId.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Core.Constraints.Interfaces;


namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors
{
    public class ConstraintxSignalClassAdaptersCollector : ConstraintObjectAdaptersCollector
    {
        public ConstraintxSignalClassAdaptersCollector(DocumentFlattenedAdapter docFlattenedAdapter, IConstraintsData constraintsData, Action registerConstraintsDataChange)
            : base(docFlattenedAdapter, constraintsData, registerConstraintsDataChange)
        {
        }


        public List<ConstraintxSignalClassAdapter> Collect(
            IConstraintsDataEditor constraintsDataEditor,
            List<RuleAdapter> ruleAdapters, 
            Dictionary<Guid, ConstraintObjectAdapter> constraintObjectAdaptersMap)
        {
            var xSignalClassAdapters = new List<ConstraintxSignalClassAdapter>();

            foreach (var constraintxSignalClass in ConstraintsData.ConstraintxSignalClasses)
            {
                var xSignalClassAdapter = new ConstraintxSignalClassAdapter(constraintxSignalClass.ObjectId, DocFlattenedAdapter, constraintsDataEditor, RegisterConstraintsDataChange, constraintxSignalClass.Name);
                foreach (var constraintPinPairId in constraintxSignalClass.ConstraintPinPairsIds)
                {
                    // Pin pair ids missing from the map, or mapped to another adapter type, are
                    // left out silently.
                    if (constraintObjectAdaptersMap.TryGetValue(constraintPinPairId, out var constraintObjectAdapter) && 
                        constraintObjectAdapter is ConstraintPinPairAdapter constraintPinPairAdapter)
                    {
                        xSignalClassAdapter.AddConstraintPinPair(constraintPinPairAdapter);
                        // The back link lets each pin pair list every xSignal class that contains
                        // it.
                        constraintPinPairAdapter.AddConstraintxSignalClass(xSignalClassAdapter);
                    }
                }
                var xSignalClassConstraintSetIds = constraintxSignalClass.ConstraintSets;

                // The flag and the out constraintSets are shared by the next two calls, so both
                // see the same constraint sets.
                var boundedByConstraintSets = TryGetConstraintsFromObjectConstraintSets(xSignalClassConstraintSetIds, out var constraintSets);

                AddConstraintAndRuleAdaptersBasedOnConstraintsFromObject(xSignalClassAdapter, constraintxSignalClass.Constraints, ruleAdapters, boundedByConstraintSets, constraintSets);

                // The rule scope name is derived from the class name.
                AddRuleAdaptersBasedOnConstraintsFromObjectConstraintSets(xSignalClassAdapter, ruleAdapters, boundedByConstraintSets, constraintSets, Compilation.AdaptersUtils.RuleScopesNamesUtils.ForxSignalClass(constraintxSignalClass.Name));

                xSignalClassConstraintSetIds.ForEach(xSignalClassConstraintSetId => xSignalClassAdapter.AddConstraintSet(xSignalClassConstraintSetId));

                xSignalClassAdapters.Add(xSignalClassAdapter);
                // Dictionary.Add throws if an adapter with this ObjectId is already in the map.
                constraintObjectAdaptersMap.Add(xSignalClassAdapter.ObjectId, xSignalClassAdapter);
            }

            return xSignalClassAdapters;
        }
    }
}
