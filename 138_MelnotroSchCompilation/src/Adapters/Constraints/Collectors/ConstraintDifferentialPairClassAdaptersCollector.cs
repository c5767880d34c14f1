/*
 * Creates an adapter for each differential pair class in the constraints data and links as members
 * the pair adapters already registered in the shared object-adapter map. It then adds the class's
 * constraint and constraint-set rule adapters and registers the class in that map. Because members
 * are found only through the map, the differential pair collector must run first.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Compilation.Adapters.Constraints.Collectors.Core.Constraints;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors;

public class ConstraintDifferentialPairClassAdaptersCollector(
    DocumentFlattenedAdapter docFlattenedAdapter,
    IConstraintsData constraintsData,
    Action registerConstraintsDataChange)
    : ConstraintObjectAdaptersCollector(docFlattenedAdapter, constraintsData, registerConstraintsDataChange)
{
    /// <summary>
    /// Classes come back in the order ConstraintDifferentialPairClasses yields them; ruleAdapters
    /// and the map are both changed in place.
    /// </summary>
    public List<ConstraintDifferentialPairClassAdapter> Collect(
        IConstraintsDataEditor constraintsDataEditor,
        List<RuleAdapter> ruleAdapters,
        Dictionary<Guid, ConstraintObjectAdapter> constraintObjectAdaptersMap)
    {
        var constraintDifferentialPairClassAdapters = new List<ConstraintDifferentialPairClassAdapter>();

        foreach (IConstraintDifferentialPairClass constraintDifferentialPairClass in ConstraintsData.ConstraintDifferentialPairClasses)
        {
            ConstraintDifferentialPairClassAdapter constraintDifferentialPairClassAdapter = new(constraintDifferentialPairClass.ObjectId, DocFlattenedAdapter, constraintsDataEditor, RegisterConstraintsDataChange, constraintDifferentialPairClass.Name, constraintDifferentialPairClass.IsPredefined, constraintDifferentialPairClass.ObservedDirectiveParamsUniqueIds);

            foreach (Guid constraintDifferentialPairId in constraintDifferentialPairClass.ConstraintDifferentialPairsIds)
            {
                // A member id with no map entry, or whose entry is not a
                // ConstraintDifferentialPairAdapter, is skipped silently. For example, a pair
                // dropped earlier for an unresolved net simply does not appear in the class.
                if (constraintObjectAdaptersMap.TryGetValue(constraintDifferentialPairId, out ConstraintObjectAdapter? constraintObjectAdapter))
                {
                    if (constraintObjectAdapter is ConstraintDifferentialPairAdapter constraintDifferentialPairAdapter)
                    {
                        constraintDifferentialPairClassAdapter.AddConstraintDifferentialPair(constraintDifferentialPairAdapter);
                    }
                }
            }

            IReadOnlyList<Guid> constraintSetsIds = constraintDifferentialPairClass.ConstraintSets;
            // The sets' member constraints are fetched once and shared by both Add calls below;
            // the rule scope name is built from the class name.
            var collectMemberConstraints = TryGetConstraintsFromObjectConstraintSets(constraintSetsIds, out var memberConstraints);
            string ruleScope = RuleScopesNamesUtils.ForDifferentialPairClass(constraintDifferentialPairClass.Name);

            AddConstraintAndRuleAdaptersBasedOnConstraintsFromObject(constraintDifferentialPairClassAdapter, constraintDifferentialPairClass.Constraints, ruleAdapters, collectMemberConstraints, memberConstraints);
            AddRuleAdaptersBasedOnConstraintsFromObjectConstraintSets(constraintDifferentialPairClassAdapter, ruleAdapters, collectMemberConstraints, memberConstraints, ruleScope);
            constraintSetsIds.ForEach(differentialPairClassConstraintSetId => constraintDifferentialPairClassAdapter.AddConstraintSet(differentialPairClassConstraintSetId));
            constraintDifferentialPairClassAdapters.Add(constraintDifferentialPairClassAdapter);
            // Dictionary.Add throws ArgumentException if this ObjectId is already in the map,
            // including an id held by a net or pair adapter.
            constraintObjectAdaptersMap.Add(constraintDifferentialPairClassAdapter.ObjectId, constraintDifferentialPairClassAdapter);
        }

        return constraintDifferentialPairClassAdapters;
    }
}
