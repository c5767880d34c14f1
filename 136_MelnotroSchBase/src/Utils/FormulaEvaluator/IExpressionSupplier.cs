/*
 * Supplies the expression for a parameter name at a given level, or null.
 */
namespace Melnotro.Sch.Base.Utils.FormulaEvaluator
{
    #region IExpressionSupplier interface

    public interface IExpressionSupplier
    {
        Expression? GetExpression(string parameterName, int level);
    }

    #endregion
}
