/*
 * Collects, in a single pass over a constraints document, every scope pair whose rules include any
 * of the requested rules. Physical and electrical constraints yield (scope, null); clearance,
 * creepage and Z-axis clearance rules yield (from, to). The result is a set, so a scope holding
 * several wanted rules appears once. Rule membership goes through a HashSet, so it depends on the
 * rules' own Equals and GetHashCode. Example: wanted rule r is held by physical scope S and by a
 * clearance from A to B, giving (S, null) and (A, B).
 */
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;

namespace ConstraintsManager.Contracts.Helpers;

/// <summary>
/// Finds where rules sit in a constraints document, in the (row scope, column scope) form the
/// constraint set export takes its selection in: (scope, null) for a physical or electrical
/// constraint, (from, to) for a clearance between two scopes. The default constraints count as
/// the default Net scope's.
/// </summary>
public static class ConstraintDocumentHelper
{
    public static HashSet<(IScopeData, IScopeData)> GetScopesFromRules(IConstraintDocument document, IRepository repository,
        IEnumerable<IRuleData> rules)
    {
        var result = new HashSet<(IScopeData, IScopeData)>();
        // A null or empty rule list returns an empty set before the repository is touched.
        var wanted = new HashSet<IRuleData>(rules ?? Enumerable.Empty<IRuleData>());
        if (wanted.Count == 0)
        {
            return result;
        }

        // All three default constraints are filed under this one scope.
        var defaultNetScope = repository.Scopes.GetDefaultScope(ScopeType.Net);

        void AddIfHolds(IScopeData scope, IEnumerable<IRuleData> scopeRules)
        {
            // Skips a null scope, such as a missing default Net scope, and a null rule collection.
            if (scope != null && scopeRules != null && scopeRules.Any(wanted.Contains))
            {
                result.Add((scope, null));
            }
        }

        // The defaults may be null, hence the null-conditional access; only these defaults and the
        // dictionaries below are searched.
        AddIfHolds(defaultNetScope, document.DefaultPhysicalConstraint?.RulesByTypeMap.Values);
        AddIfHolds(defaultNetScope, document.DefaultElectricalNetsConstraint?.RulesByTypeMap.Values);
        AddIfHolds(defaultNetScope, document.DefaultElectricalDiffPairsConstraint?.RulesByTypeMap.Values);

        foreach (var entry in document.PhysicalConstraints)
        {
            AddIfHolds(entry.Key, entry.Value.RulesByTypeMap.Values);
        }

        foreach (var entry in document.ElectricalNetsConstraints)
        {
            AddIfHolds(entry.Key, entry.Value.RulesByTypeMap.Values);
        }

        foreach (var entry in document.ElectricalDiffPairsConstraints)
        {
            AddIfHolds(entry.Key, entry.Value.RulesByTypeMap.Values);
        }

        foreach (var entry in document.ClearanceConstraints)
        {
            // Each target scope maps to several rules, so the pair is added when any of them is
            // wanted.
            foreach (var target in entry.Value.ScopesToClearanceRulesMap)
            {
                if (target.Value.Values.Any(wanted.Contains))
                {
                    result.Add((entry.Key, target.Key));
                }
            }

            // Creepage and Z-axis clearance hold one rule per target, so that rule is tested
            // directly.
            foreach (var target in entry.Value.ScopesToCreepageRulesMap.Concat(entry.Value.ScopesToZAxisClearanceRulesMap))
            {
                if (wanted.Contains(target.Value))
                {
                    result.Add((entry.Key, target.Key));
                }
            }
        }

        return result;
    }
}
