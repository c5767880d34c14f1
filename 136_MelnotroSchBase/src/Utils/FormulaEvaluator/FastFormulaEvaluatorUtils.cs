using System.Linq;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Sch.Base.Utils.FormulaEvaluator;

/// <summary>
/// The most basic formula evaluator. Allows to simplify atomic formulas as <code>MyParam1=MyParam2</code>
/// but it doesn't have any optimization for more complex expressions, as e.g. <code>MyParam1=999+1</code>
/// </summary>
public static class FastFormulaEvaluatorUtils
{
    /// <summary>
    /// Succeeds only when exactly one parameter is a formula and its body names an existing
    /// parameter that is not a formula. Then the raw value is copied: A="=B" with B="10" gives
    /// A="10". Otherwise returns false and changes nothing.
    /// </summary>
    public static bool EvaluateFast(this IParametersCollector parametersCollector)
    {
        var candidates = parametersCollector.GetParameters(v => FormulasUtils.IsFormulaString(v.Value)).ToArray();

        if (candidates.Length != 1)
        {
            return false;
        }

        var parameter = candidates[0];
        // The whole body is used as a name, so "=B+1" looks up a parameter named "B+1".
        var variableName = parameter.RawValue.Substring(1);
        if (!parametersCollector.TryGetParameter(variableName, out var maybeAnotherParameter))
        {
            return false;
        }

        // A chained reference is not followed here and is left to the full evaluator.
        if (FormulasUtils.IsFormulaString(maybeAnotherParameter.RawValue))
        {
            return false;
        }

        parameter.SetValue(maybeAnotherParameter.RawValue);

        return true;
    }
}
