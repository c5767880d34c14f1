/*
 * Token for a run of delimiter characters, such as operators or spaces.
 */
namespace Melnotro.Sch.Base.Utils.FormulaEvaluator;

public sealed class ExpressionConstant : ExpressionElement
{
    public const string ScriptFunctionName = "CalculateFormula";
}
