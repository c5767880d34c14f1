/*
 * Violation service contract that runs checks for everything, one constraint or one rule, and
 * reads violations for the same three cases. Each GetViolations overload takes refresh, defaulting
 * to false. Unlike IViolationCheckerService, results come back as a flat list rather than grouped
 * by key.
 */
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Violations;
using System.Collections.Generic;

namespace ConstraintsManager.Contracts.Services
{
    public interface IViolationService
    {
        bool HasViolations();

        IReadOnlyList<IViolationResult> RunViolationCheck();
        IReadOnlyList<IViolationResult> RunViolationCheck(IConstraintData constraintData);
        IReadOnlyList<IViolationResult> RunViolationCheck(IRuleData ruleData);

        IReadOnlyList<IViolationResult> GetViolations(bool refresh = false);
        IReadOnlyList<IViolationResult> GetViolations(IRuleData ruleData, bool refresh = false);
        IReadOnlyList<IViolationResult> GetViolations(IConstraintData constraint, bool refresh = false);
    }
}
