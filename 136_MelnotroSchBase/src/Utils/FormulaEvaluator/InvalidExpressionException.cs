/*
 * Memberless exception that FormulaEvaluator.Evaluate turns into "#NAME?".
 */
namespace Melnotro.Sch.Base.Utils.FormulaEvaluator;

internal class InvalidExpressionException : Exception
{
}
