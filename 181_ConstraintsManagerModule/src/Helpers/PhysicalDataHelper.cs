/*
 * Keeps the differential-pair routing rule matched between a document's physical constraints and
 * its electrical diff-pair constraints. The two default constraints are reconciled first. Then
 * each scoped physical constraint pushes its rule to the electrical side, and each electrical
 * diff-pair-or-net constraint pushes its rule back to the physical side. A scoped constraint
 * missing on the receiving side is created through the repository's domain object before the rule
 * is added. The per-scope physical-to-electrical step is public, so it can also be called for a
 * single scope.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.Repositories;

namespace ConstraintsManager.Module.Helpers;
public static class PhysicalDataHelper
{

    public static void SynchronizeDifferentialPairRoutingRuleBetweenDomains(IRepository repository,
        IConstraintDocument document)
    {
        // The physical default takes priority: its rule is copied to the electrical default. The
        // electrical default's rule goes to the physical side only when the physical default has
        // none.
        if (document.DefaultPhysicalConstraint != null && document.DefaultPhysicalConstraint.RulesByTypeMap.TryGetValue(
                RuleType.DiffPairsRouting, out var defaultDiffPairsRoutingRuleData))
        {
            repository.ElectricalDomain.AddDefaultElectricalDiffPairsRule(document, defaultDiffPairsRoutingRuleData);

        } else if (document.DefaultElectricalDiffPairsConstraint != null && document.DefaultElectricalDiffPairsConstraint.RulesByTypeMap.TryGetValue(
                       RuleType.DiffPairsRouting, out defaultDiffPairsRoutingRuleData))
        {
            repository.PhysicalDomain.AddDefaultPhysicalRule(document, defaultDiffPairsRoutingRuleData);
        }

        // перенос необходимых правил из физических в электрические ограничения 
        foreach (var (scopeData, physicalConstraintData) in document.PhysicalConstraints)
        {
            // The called method itself skips a null constraint and any scope that is not
            // DiffPairOrNet, so this loop needs no filter.
            SynchronizeDifferentialPairRoutingRuleFromPhysicalConstraint(repository, document, scopeData, physicalConstraintData);
        }

        // перенос необходимых правил из электрических в физические ограничения 
        foreach (var (scopeData, electricalDiffPairsConstraintData) in document.ElectricalDiffPairsConstraints)
        {
            // Only diff-pair-or-net scopes are mirrored, the same filter used in the
            // physical-to-electrical direction.
            if (scopeData.ScopeType != Contracts.DataModels.Scopes.ScopeType.DiffPairOrNet) continue;

            if (electricalDiffPairsConstraintData.RulesByTypeMap.TryGetValue(
                    RuleType.DiffPairsRouting, out var diffPairRoutingRoutingRuleData))
            {
                // нужно, чтобы был физический scoped constraint
                if (!document.PhysicalConstraints.TryGetValue(scopeData, out var physicalConstraintData))
                {
                    // An electrical rule whose scope has no physical constraint yet gets one
                    // created here, so the rule has a target.
                    physicalConstraintData = repository.PhysicalDomain.CreatePhysicalConstraint(document, scopeData);
                }

                repository.PhysicalDomain.AddPhysicalRule(document, physicalConstraintData,
                    diffPairRoutingRoutingRuleData);
            }
        }
    }

    public static void SynchronizeDifferentialPairRoutingRuleFromPhysicalConstraint(IRepository repository, IConstraintDocument document, Contracts.DataModels.Scopes.IScopeData? scope, Contracts.DataModels.Constraints.IPhysicalConstraintData? physicalConstraintData)
    {
        // The property pattern rejects a null scope and any other scope type in a single test.
        if (scope is not { ScopeType: Contracts.DataModels.Scopes.ScopeType.DiffPairOrNet } ||
            physicalConstraintData == null)
        {
            return;
        }

        // A physical constraint without a DiffPairsRouting rule leaves the electrical side
        // untouched.
        if (physicalConstraintData
            .RulesByTypeMap.TryGetValue(Contracts.DataModels.Rules.RuleType.DiffPairsRouting,
                out var physicalRuleData))
        {
            // если для этого scope нет записи об ограничениях для ЭСХ - создаем новое
            if (!document.ElectricalDiffPairsConstraints.TryGetValue(scope, out var electricalDiffPairsConstraintData))
            {
                electricalDiffPairsConstraintData = repository.ElectricalDomain
                    .CreateElectricalDiffPairsConstraint(document, scope);
            }

            repository.ElectricalDomain.AddElectricalDiffPairsRule(document, electricalDiffPairsConstraintData,
                physicalRuleData);
        }
    }
}
