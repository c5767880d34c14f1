/*
 * Turns every constraint in ConstraintsData.OtherConstraints into a ConstraintAdapter. Each one's
 * rule form is appended to the caller's list, and the adapters are indexed first by constraint
 * kind and then by object id.
 */
using Melnotro.Sch.Compilation.Adapters.Constraints;
using Melnotro.Sch.Compilation.Adapters.Constraints.Collectors;
using Melnotro.Sch.Core.Constraints.Interfaces;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Compilation.Adapters;

public class ConstraintOtherRulesCollector : ConstraintObjectAdaptersCollector
{
    public ConstraintOtherRulesCollector(DocumentFlattenedAdapter docFlattenedAdapter, IConstraintsData constraintsData, Action registerConstraintsDataChange) : base(docFlattenedAdapter, constraintsData, registerConstraintsDataChange)
    {
    }

    /// <summary>
    /// ruleAdapters is changed in place. If two constraints of the same kind produce the same
    /// object id, Dictionary.Add throws ArgumentException partway through, after earlier rules have
    /// already been appended.
    /// </summary>
    public Dictionary<int, Dictionary<Guid, ConstraintAdapter>> Collect(IConstraintsDataEditor constraintsDataEditor, List<RuleAdapter> ruleAdapters)
    {
        var otherObjectConstraintsAdaptersDictionary = new Dictionary<int, Dictionary<Guid, ConstraintAdapter>>();

        foreach (var constraint in ConstraintsData.OtherConstraints)
        {
            var constraintAdapter = ConstraintAdapter.FromConstraint(constraint, Guid.Empty, DocFlattenedAdapter, constraintsDataEditor);
            ruleAdapters.Add(constraintAdapter.ToRuleAdapter());

            // An inner dictionary is created the first time each kind appears, and the assignment
            // inside Add hands it back for the insert below.
            if (!otherObjectConstraintsAdaptersDictionary.TryGetValue(constraint.Kind, out var dictionary))
            {
                otherObjectConstraintsAdaptersDictionary.Add(constraint.Kind, dictionary = new Dictionary<Guid, ConstraintAdapter>());
            }

            dictionary.Add(constraintAdapter.GetObjectId(), constraintAdapter);
        }

        return otherObjectConstraintsAdaptersDictionary;
    }
}
