/*
 * Runs violation checks and reads their results as read-only lists, either with no argument, for
 * one constraint or for one rule. HasViolations reports whether violations exist, and an event
 * signals that document results changed.
 */
using System;
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions;

namespace Melnotro.ConstraintsManager.Violation
{
    public interface IViolationService
    {
        bool HasViolations { get; }
        void InitializeViolations();
        /// <summary>
        /// Each run overload returns the results of its check; the GetViolations overloads below
        /// return lists of the same type.
        /// </summary>
        IReadOnlyList<IViolationResult> RunViolationCheck();
        IReadOnlyList<IViolationResult> RunViolationCheck(IConstraintData constraintData);
        IReadOnlyList<IViolationResult> RunViolationCheck(IRuleData ruleData);
        event EventHandler OnDocumentViolationResultsChanged;

        /// <summary>
        /// Gets comprehensive violation collection against rule or constraint.
        /// </summary>
        IReadOnlyList<IViolationResult> GetViolations();
        IReadOnlyList<IViolationResult> GetViolations(IRuleData        ruleData);
        IReadOnlyList<IViolationResult> GetViolations(IConstraintData constraint);
    }
}
