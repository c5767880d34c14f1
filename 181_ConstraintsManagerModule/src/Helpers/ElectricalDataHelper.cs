using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;

namespace ConstraintsManager.Module.Helpers;

/// <summary>
/// Keeps the max-min impedance rule the same in the two electrical domains, nets and
/// differential pairs, after an import (PhysicalDataHelper does the same for the diff-pair
/// routing rule between the physical and electrical domains).
/// </summary>
public static class ElectricalDataHelper
{
    public static void SynchronizeMaxMinImpedanceRuleBetweenDomains(IRepository repository, IConstraintDocument document)
    {
        // The nets default wins when both sides hold a default impedance rule; the diff-pairs
        // default is copied across only when the nets one is missing.
        if (document.DefaultElectricalNetsConstraint != null &&
            document.DefaultElectricalNetsConstraint.RulesByTypeMap.TryGetValue(RuleType.MaxMinImpedance, out var defaultRule))
        {
            repository.ElectricalDomain.AddDefaultElectricalDiffPairsRule(document, defaultRule);
        }
        else if (document.DefaultElectricalDiffPairsConstraint != null &&
                 document.DefaultElectricalDiffPairsConstraint.RulesByTypeMap.TryGetValue(RuleType.MaxMinImpedance, out defaultRule))
        {
            repository.ElectricalDomain.AddDefaultElectricalNetsRule(document, defaultRule);
        }

        // A scope that is a diff pair or a net carries the rule from the nets domain into the
        // diff-pairs domain, creating the diff-pairs constraint when it is missing.
        foreach (var entry in document.ElectricalNetsConstraints)
        {
            if (entry.Key.ScopeType != ScopeType.DiffPairOrNet ||
                !entry.Value.RulesByTypeMap.TryGetValue(RuleType.MaxMinImpedance, out var rule))
            {
                continue;
            }

            if (!document.ElectricalDiffPairsConstraints.TryGetValue(entry.Key, out var diffPairsConstraint))
            {
                diffPairsConstraint = repository.ElectricalDomain.CreateElectricalDiffPairsConstraint(document, entry.Key);
            }

            repository.ElectricalDomain.AddElectricalDiffPairsRule(document, diffPairsConstraint, rule);
        }
    }
}
