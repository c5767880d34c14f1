/*
 * Violation checker contract that returns results grouped under uint keys, each holding a
 * read-only list. The results can cover everything or be narrowed to one constraint or one rule.
 */
using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Violations;
using System.Collections.Generic;

namespace ConstraintsManager.Contracts.Services
{
    public interface IViolationCheckerService
    {
        IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> GetViolations();

        IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> GetViolations(IConstraintData constraintData);

        IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> GetViolations(IRuleData ruleData);
    }
}
