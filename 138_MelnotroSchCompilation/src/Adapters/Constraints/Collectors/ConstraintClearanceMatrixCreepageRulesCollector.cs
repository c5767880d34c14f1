/*
 * Wraps every creepage constraint from the constraints data in a ConstraintAdapter and appends the
 * rule adapter derived from each one to the caller's rule list. It returns the adapters keyed by
 * their object id.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Compilation.Adapters.Constraints.Collectors.Core.Constraints;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.Interfaces.Compilation.DDM;

namespace Melnotro.Sch.Compilation.Adapters.Constraints.Collectors;

public class ConstraintClearanceMatrixCreepageRulesCollector(
    DocumentFlattenedAdapter docFlattenedAdapter,
    IConstraintsData constraintsData,
    Action registerConstraintsDataChange)
    : ConstraintObjectAdaptersCollector(docFlattenedAdapter, constraintsData, registerConstraintsDataChange)
{
    public Dictionary<Guid, ConstraintAdapter> Collect(
        IConstraintsDataEditor constraintsDataEditor,
        List<RuleAdapter> ruleAdapters)
    {
        var constraintAdaptersBasesMap = new Dictionary<Guid, ConstraintAdapter>();

        foreach (IConstraint constraint in ConstraintsData.CreepageConstraints)
        {
            // Every creepage adapter is built with Guid.Empty as its second argument; no
            // per-object id is taken from the constraint here.
            ConstraintAdapter constraintAdapter = ConstraintAdapter.FromConstraint(
                constraint,
                Guid.Empty,
                DocFlattenedAdapter,
                constraintsDataEditor);

            // ruleAdapters is changed in place, so the caller's list grows by one entry per
            // creepage constraint even though only the map is returned.
            ruleAdapters.Add(constraintAdapter.ToRuleAdapter());

            // Dictionary.Add throws ArgumentException if two adapters report the same object id,
            // which ends the whole collection.
            constraintAdaptersBasesMap.Add(constraintAdapter.GetObjectId(), constraintAdapter);
        }

        return constraintAdaptersBasesMap;
    }
}
