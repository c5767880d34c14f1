/*
 * Shared base for collectors that turn constraint objects into adapters and also derive rule
 * adapters from their constraints. A subclass first calls
 * TryGetConstraintsFromObjectConstraintSets with the object's assigned set ids. It then passes the
 * resulting flag and list to the two Add methods, so both steps see the same set constraints. The
 * document adapter, constraints data and change callback are fixed at construction and shared by
 * every object the collector handles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Core.Constraints;
using Melnotro.Sch.Core.Constraints.Interfaces;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors;

public abstract class ConstraintObjectAdaptersCollector
{
    protected DocumentFlattenedAdapter DocFlattenedAdapter { get; }
    protected IConstraintsData ConstraintsData { get; }
    protected Action RegisterConstraintsDataChange { get; }

    protected ConstraintObjectAdaptersCollector(DocumentFlattenedAdapter docFlattenedAdapter, IConstraintsData constraintsData,
        Action registerConstraintsDataChange)
    {
        DocFlattenedAdapter = docFlattenedAdapter;
        ConstraintsData = constraintsData;
        RegisterConstraintsDataChange = registerConstraintsDataChange;
    }
    
    /// <summary>
    /// Returns false and leaves the out list null when no ids are given. Otherwise it gathers the
    /// constraints of every constraint set whose ObjectId is among the ids and returns true, even
    /// when no set matches and the list is empty.
    /// </summary>
    protected bool TryGetConstraintsFromObjectConstraintSets(IReadOnlyList<Guid> objectConstraintSetsIds,
        out IReadOnlyList<IConstraint> constraintsFromObjectConstraintSets)
    {
        constraintsFromObjectConstraintSets = null;
        var doesObjectHaveAnyConstraintSetAssigned = objectConstraintSetsIds.Any();
        if (doesObjectHaveAnyConstraintSetAssigned)
        {
            constraintsFromObjectConstraintSets = ConstraintsData.ConstraintSets
                .Where(constraintSet => objectConstraintSetsIds.Contains(constraintSet.ObjectId))
                .SelectMany(objectConstraintSet => objectConstraintSet.Constraints)
                .ToList();
        }
        return doesObjectHaveAnyConstraintSetAssigned;
    }

    protected void AddConstraintAndRuleAdaptersBasedOnConstraintsFromObject(ConstraintObjectAdapter constraintObjectAdapter, IEnumerable<IConstraint> constraints,
        List<RuleAdapter> ruleAdapters, bool doesObjectHaveAnyConstraintSetAssigned, IReadOnlyList<IConstraint> constraintsFromObjectConstraintSets)
    {    
        foreach (var constraint in constraints)
        {
            var constraintKind = constraint.Kind;
            var constraintAdapter = ConstraintAdapter.FromConstraint(constraint, constraintObjectAdapter);
            constraintObjectAdapter.AddConstraint(constraintAdapter);
            
            // If any constraint from the assigned sets has the same Kind, this constraint still
            // gets a ConstraintAdapter but produces no rule adapter. Only the set's constraint of
            // that kind becomes a rule, in
            // AddRuleAdaptersBasedOnConstraintsFromObjectConstraintSets.
            var doesObjectHaveConstraintOfSameKindAssignedFromObjectConstraintSet = doesObjectHaveAnyConstraintSetAssigned &&
                constraintsFromObjectConstraintSets
                    .Any(constraintFromObjectConstraintSet => constraintFromObjectConstraintSet.Kind == constraintKind);
            if (!doesObjectHaveConstraintOfSameKindAssignedFromObjectConstraintSet && ShouldConstraintAdapterBeTransformedIntoRuleAdapter(constraintAdapter))
            {
                ruleAdapters.Add(constraintAdapter.ToRuleAdapter());
            }
        }
    }
    
    private static bool ShouldConstraintAdapterBeTransformedIntoRuleAdapter(ConstraintAdapter constraintAdapter)
    {
        // Only Custom constraints whose description contains "Custom" in any letter case are kept
        // out of the rule list; every other constraint qualifies.
        return constraintAdapter.GetKind() != ConstraintKind.Custom || !constraintAdapter.GetDescription().Contains("Custom", StringComparison.OrdinalIgnoreCase);
    }

    protected void AddRuleAdaptersBasedOnConstraintsFromObjectConstraintSets(ConstraintObjectAdapter constraintObjectAdapter, List<RuleAdapter> ruleAdapters,
        bool doesObjectHaveAnyConstraintSetAssigned, IReadOnlyList<IConstraint> constraintsFromObjectConstraintSets, string scope = "")
    {
        if (!doesObjectHaveAnyConstraintSetAssigned)
        {
            return;
        }
        
        foreach (var constraintFromObjectConstraintSet in constraintsFromObjectConstraintSets)
        {
            // Each rule is named from the set constraint's ObjectId and the object's ObjectId
            // joined by '#'. This way one set constraint yields a distinct rule for each object it
            // is applied to.
            var ruleName = $"{constraintFromObjectConstraintSet.ObjectId}#{constraintObjectAdapter.ObjectId}";
            ruleAdapters.Add(RuleAdapter.FromConstraint(constraintFromObjectConstraintSet, ruleName, DocFlattenedAdapter, scope));
        }  
    }
}
