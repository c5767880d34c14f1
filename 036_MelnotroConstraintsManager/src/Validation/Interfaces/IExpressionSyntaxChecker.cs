using Melnotro.ConstraintsManager.Abstractions;

namespace Melnotro.ConstraintsManager.Validation.Interfaces
{
    /// <summary>
    /// Responsible for expression validation
    /// </summary>
    public interface IExpressionSyntaxChecker
    {
        /// <summary>
        /// Method will validate string expression
        /// </summary>
        /// <param name="expression">Expression to validate</param>
        /// <param name="errLine">line marker of potentional error</param>
        /// <param name="errChar">char index of potentional error</param>
        /// <param name="errMessage">error message if there is syntax error</param>
        /// <returns>true is expression is valid, false otherwise</returns>
        bool IsExpressionValid(string expression, out int errLine, out int errChar, out string errMessage);

        /// <summary>
        /// Returns is scope expression result not empty.
        /// </summary>
        /// <param name="expression">scope expression for analysis</param>
        /// <param name="ruleType">rule type of scope</param>
        bool IsExpressionResultNotEmpty(string expression, RuleType ruleType);
    }
}
