/*
 * Builds one ConstraintNetGroupAdapter for each net group in the constraints data, in the order
 * the data enumerates them. For each group it first collects adapters for the group's members and
 * for its layer rules through the two sibling collectors. Both collectors get the same owner
 * document adapter, editor and change callback. Those two lists then go to the group adapter's
 * constructor, together with the group's preserved clearance, creepage and Z-axis clearance rules.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Core.Constraints;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors
{
    public static class ConstraintNetGroupAdaptersCollector
    {
        public static List<ConstraintNetGroupAdapter> Collect(IConstraintsData constraintsData, DocumentFlattenedAdapter ownerDocumentAdapter, IConstraintsDataEditor constraintsDataEditor,
            Action registerConstraintsDataChange)
        {
            var constraintNetGroupAdapters = new List<ConstraintNetGroupAdapter>();
            foreach (var constraintNetGroup in constraintsData.NetGroups)
            {
                var constraintNetGroupMemberAdapters = ConstraintNetGroupMembersAdaptersCollector.Collect(
                    constraintNetGroup.Members, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange);
                var constraintNetGroupLayerRulesAdapters = ConstraintNetGroupLayerRulesAdaptersCollector.Collect(
                    constraintNetGroup.Rules, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange);
                // These three rule collections get no adapters of their own; the group adapter
                // receives them directly from the source group.
                var preservedClearanceRules = constraintNetGroup.PreservedClearanceRules;
                var creepageRules = constraintNetGroup.CreepageRules;
                var zAxisClearanceRules = constraintNetGroup.ZAxisClearanceRules;
                var constraintNetGroupAdapter = new ConstraintNetGroupAdapter(
                    constraintNetGroup.Name, ownerDocumentAdapter, constraintsDataEditor, registerConstraintsDataChange,
                    constraintNetGroupMemberAdapters, preservedClearanceRules, constraintNetGroupLayerRulesAdapters,
                    creepageRules, zAxisClearanceRules);
                constraintNetGroupAdapters.Add(constraintNetGroupAdapter);
            }
            return constraintNetGroupAdapters;
        }
    }
}
