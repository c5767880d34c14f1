/*
 * Creates an adapter for each net class in the constraints data and links it both ways with the
 * member net adapters found in the shared object-adapter map. It then adds the class's constraint
 * and constraint-set rule adapters and registers the class in the map. Only nets placed in the map
 * earlier can become members, and the net collector places only nets backed by a stored constraint
 * net there.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Compilation.Adapters.Constraints.Collectors.Core.Constraints;
using Melnotro.Sch.Compilation.Adapters.ExtensionMethods.IConstraint;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors;

public class ConstraintNetClassAdaptersCollector(
    DocumentFlattenedAdapter docFlattenedAdapter,
    IConstraintsData constraintsData,
    Action registerConstraintsDataChange)
    : ConstraintObjectAdaptersCollector(docFlattenedAdapter, constraintsData, registerConstraintsDataChange)
{
    public List<ConstraintNetClassAdapter> Collect(
        IConstraintsDataEditor constraintsDataEditor,
        List<RuleAdapter> ruleAdapters,
        Dictionary<Guid, ConstraintObjectAdapter> constraintObjectAdaptersMap)
    {
        var constraintNetClassAdapters = new List<ConstraintNetClassAdapter>();

        foreach (IConstraintNetClass constraintNetClass in ConstraintsData.ConstraintNetClasses)
        {
            var constraintNetClassAdapter = new ConstraintNetClassAdapter(constraintNetClass.ObjectId, DocFlattenedAdapter,
                constraintsDataEditor, RegisterConstraintsDataChange, constraintNetClass.Name, constraintNetClass.Domain,
                constraintNetClass.IsPredefined, constraintNetClass.ObservedDirectiveParamsUniqueIds);

            foreach (Guid constraintNetId in constraintNetClass.ConstraintNetsIds)
            {
                // Ids without a map entry, or mapped to something other than a
                // ConstraintNetAdapter, are skipped without error.
                if (constraintObjectAdaptersMap.TryGetValue(constraintNetId, out ConstraintObjectAdapter? constraintObjectAdapter))
                {
                    if (constraintObjectAdapter is ConstraintNetAdapter constraintNetAdapter)
                    {
                        // Both directions are set, so the class lists its nets and each net lists
                        // its classes.
                        constraintNetClassAdapter.AddConstraintNet(constraintNetAdapter);

                        constraintNetAdapter.AddConstraintNetClass(constraintNetClassAdapter);
                    }
                }
            }

            IReadOnlyList<Guid> constraintSetsIds = constraintNetClass.ConstraintSets;
            var collectMemberConstraints = TryGetConstraintsFromObjectConstraintSets(constraintSetsIds, out var memberConstraints);
            // A predefined class gets the scope "All" instead of a scope built from the class
            // name.
            string ruleScope = constraintNetClass.IsPredefined ? "All" : RuleScopesNamesUtils.ForNetClass(constraintNetClass.Name);

            // The flag and member constraints from the single set lookup above feed both Add
            // calls, so they see the same members.
            AddConstraintAndRuleAdaptersBasedOnConstraintsFromObject(constraintNetClassAdapter, constraintNetClass.Constraints, ruleAdapters, collectMemberConstraints, memberConstraints);
            AddRuleAdaptersBasedOnConstraintsFromObjectConstraintSets(constraintNetClassAdapter, ruleAdapters, collectMemberConstraints, memberConstraints, ruleScope);
            constraintSetsIds.ForEach(netClassConstraintSetId => constraintNetClassAdapter.AddConstraintSet(netClassConstraintSetId));
            constraintNetClassAdapters.Add(constraintNetClassAdapter);

            // Dictionary.Add throws ArgumentException on an ObjectId that is already present in
            // the map.
            constraintObjectAdaptersMap.Add(constraintNetClassAdapter.ObjectId, constraintNetClassAdapter);
        }

        return constraintNetClassAdapters;
    }
}
