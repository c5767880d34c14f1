/*
 * Caches the results of violation checks run by the checker service and answers lookups by rule or
 * by constraint. A full check replaces all cached state and keeps the raw per-rule results. A
 * check of one constraint first removes that constraint's earlier violations from the combined
 * list, then adds the new ones and indexes them by constraint and by rule. The combined list is
 * handed out directly, so callers see later changes to it.
 */
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.CheckerDrivers;
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Violations;
using ConstraintsManager.Contracts.Services;

namespace ConstraintsManager.Module.Services;

internal class ViolationService : IViolationService
{
    private readonly IConstraintDocument document;
    private readonly IViolationCheckerService checkerService;
    private readonly List<IViolationResult> violations = [];
    /// <summary>
    /// Only single-constraint checks fill this map; a full check clears it and does not repopulate
    /// it, so rule lookups return null until a constraint containing the rule is rechecked.
    /// </summary>
    private readonly Dictionary<IRuleData, IReadOnlyList<IViolationResult>> ruleDataToViolationsMap = [];
    private readonly Dictionary<IConstraintData, IReadOnlyList<IViolationResult>> constraintsToViolationsMap = [];
    /// <summary>
    /// Raw full-check results keyed by rule InstanceUniqueId; null until a full check succeeds.
    /// </summary>
    private IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>>? fullCheckResults;

    public ViolationService(IConstraintDocument document, IViolationCheckerService checkerService)
    {
        this.document = document;
        this.checkerService = checkerService;
    }

    public bool HasViolations()
    {
        return violations.Count > 0;
    }

    public IReadOnlyList<IViolationResult> RunViolationCheck()
    {
        // All state is cleared before the checker runs, so a null result leaves the service with
        // no violations.
        violations.Clear();
        constraintsToViolationsMap.Clear();
        ruleDataToViolationsMap.Clear();
        fullCheckResults = null;
        var results = checkerService.GetViolations();
        if (results is null)
        {
            return [];
        }

        FillViolationsFromDocument(results);
        return GetViolations(false);
    }

    public IReadOnlyList<IViolationResult> RunViolationCheck(IConstraintData constraintData)
    {
        // Earlier results come from a previous check of this same constraint if there was one,
        // otherwise from the last full check, matched by the rules' unique ids; either way they
        // leave the combined list before new ones are added, which avoids duplicates.
        if (constraintsToViolationsMap.ContainsKey(constraintData))
        {
            IReadOnlyList<IViolationResult> existingResults = constraintsToViolationsMap[constraintData];
            constraintsToViolationsMap.Remove(constraintData);
            foreach (IViolationResult violation in existingResults)
            {
                violations.Remove(violation);
            }

            foreach (IRuleData rule in constraintData.Rules)
            {
                ruleDataToViolationsMap.Remove(rule);
            }
        }
        else if (fullCheckResults is not null)
        {
            foreach (IRuleData rule in constraintData.Rules)
            {
                if (fullCheckResults.TryGetValue(rule.InstanceUniqueId, out var earlierResults))
                {
                    foreach (IViolationResult violation in earlierResults)
                    {
                        violations.Remove(violation);
                    }
                }
            }
        }


        // A null result returns an empty list after the earlier violations have already been
        // removed, and the constraint is then not indexed.
        var result = checkerService.GetViolations(constraintData);
        if (result is null)
        {
            return [];
        }

        var constraintViolations = result.SelectMany(x => x.Value).ToList();
        violations.AddRange(constraintViolations);
        // Add cannot collide here, because any earlier entry for this constraint was removed
        // above.
        constraintsToViolationsMap.Add(constraintData, constraintViolations);
        foreach (IRuleData rule in constraintData.Rules)
        {
            if (result.ContainsKey(rule.InstanceUniqueId))
            {
                IReadOnlyList<IViolationResult> values = result[rule.InstanceUniqueId];
                ruleDataToViolationsMap.Add(rule, values);
            }
        }

        return GetViolations(constraintData, false);
    }

    public IReadOnlyList<IViolationResult> RunViolationCheck(IRuleData ruleData)
    {
        return [];
    }

    public IReadOnlyList<IViolationResult> GetViolations(bool refresh = false)
    {
        if (refresh)
        {
            RunViolationCheck();
        }

        return violations;
    }

    public IReadOnlyList<IViolationResult> GetViolations(IRuleData ruleData, bool refresh = false)
    {
        if (refresh)
        {
            RunViolationCheck();
        }

        if (!ruleDataToViolationsMap.ContainsKey(ruleData))
        {
            // Returns null, not an empty list, when the rule has no cached entry.
            return default!;
        }

        return ruleDataToViolationsMap[ruleData];
    }

    public IReadOnlyList<IViolationResult> GetViolations(IConstraintData constraint, bool refresh = false)
    {
        if (refresh)
        {
            RunViolationCheck();
        }

        if (!constraintsToViolationsMap.ContainsKey(constraint))
        {
            return default!;
        }

        return constraintsToViolationsMap[constraint];
    }

    private void FillViolationsFromDocument(IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> validationResults)
    {
        fullCheckResults = validationResults;
        violations.AddRange(validationResults.SelectMany(x => x.Value));
    }
}
