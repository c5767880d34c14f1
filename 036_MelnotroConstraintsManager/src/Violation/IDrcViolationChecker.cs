/*
 * Gives DRC violations as read-only maps from a uint key to read-only lists of violation results.
 * The maps are given with no argument, for one constraint or for one rule; TryReadViolations
 * returns a map of the same shape.
 */
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions;

namespace Melnotro.ConstraintsManager.Violation
{
    public interface IDrcViolationChecker
    {
        /// <summary>
        /// Gets comprehensive violation collection against rule or constraint.
        /// </summary>
        IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> GetViolations();

        IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> GetViolations(IConstraintData constraintData);

        IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> GetViolations(IRuleData         ruleData);

        IReadOnlyDictionary<uint, IReadOnlyList<IViolationResult>> TryReadViolations();
    }
}
