/*
 * Collects named formulas per hierarchy level, evaluates them, and acts as the IExpressionSupplier
 * that expressions call back into to resolve parameter names. Add keeps only expressions that
 * prepare successfully, keyed by name and level, so a repeated pair replaces the earlier one.
 * Lookups search from the requested level downward and raise ParameterProcessed once per name. A
 * static invariant-culture DataTable evaluates standalone formulas in CalculateFormula.
 */
using System.Data;
using NLog;

namespace Melnotro.Sch.Base.Utils.FormulaEvaluator;

public class FormulaEvaluator : IExpressionSupplier
{
	/// <summary>
	/// Evaluate stores results by name only. When a name exists at several levels, the entry that
	/// comes last in this dictionary's key order wins.
	/// </summary>
	private readonly SortedDictionary<ExpressionKey, Expression> expressions = new SortedDictionary<ExpressionKey, Expression>();

	private static readonly DataTable dataTable;

	private readonly bool hierarchical;

	private readonly HashSet<string> processedParameters = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

	public event Action<string> ParameterProcessed;

	public FormulaEvaluator(bool hierarchical)
	{
		this.hierarchical = hierarchical;
	}

	public void Add(string name, string value, int level = 0)
	{
		if (!string.IsNullOrEmpty(name))
		{
			Expression expression = new Expression(value, hierarchical, level);
			if (expression.PrepareExpression())
			{
				expressions[new ExpressionKey(name, level)] = expression;
			}
		}
	}

	public Dictionary<string, string> Evaluate()
	{
		Dictionary<string, string> results = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		foreach (KeyValuePair<ExpressionKey, Expression> expression in expressions)
		{
			try
			{
				results[expression.Key.Name] = expression.Value.Calculate(this);
			}
			catch (InvalidExpressionException)
			{
				results[expression.Key.Name] = "#NAME?";
			}
			catch (Exception ex) when (ex is ArgumentException || ex is FormatException)
			{
				results[expression.Key.Name] = expression.Value.GetRawExpression();
				LogManager.GetCurrentClassLogger().Warn("[Evaluating formulas] {0}", ex.Message);
			}
		}
		return results;
	}

	private Expression FindExpressionByParameterName(string parameterName, int level)
	{
		// A request at level 2 starts the search at level 4, so levels 4 down to 0 are tried.
		if (level == 2)
		{
			level = 4;
		}
		Expression result = null;

        Expression value;
		do
		{
			if (expressions.TryGetValue(new ExpressionKey(parameterName, level--), out value))
			{
				result = value;
				// An entry still being calculated is kept only as a fallback, and the search
				// continues lower. This lets a parameter refer to a same-named one at an outer
				// level. If every match is mid-calculation, the lowest one found is returned.
				if (!value.DuringCalculation)
				{
					break;
				}
			}
		}
		while (level >= 0);
		return result;
	}

	public Expression GetExpression(string parameterName, int level)
	{
		Expression expression = FindExpressionByParameterName(parameterName, level);
		if (expression != null && !processedParameters.Contains(parameterName))
		{
			this.ParameterProcessed?.Invoke(parameterName);
			processedParameters.Add(parameterName);
		}
		return expression;
	}

	static FormulaEvaluator()
	{
		dataTable = new DataTable();
		dataTable.Locale = InvariantCultureUtils.InvariantCulture;
	}

	public static string CalculateFormula(string formula, bool useCalculationErrorString = false)
	{
		object computed;
		try
		{
			// Drops the leading character and hands the rest to DataTable.Compute. For example,
			// "=2*3" computes "2*3" and returns "6". Any exception, including a null or empty
			// formula, falls back to the raw formula or "#NAME?".
			computed = dataTable.Compute(formula.Substring(1, formula.Length - 1), string.Empty);
		}
		catch
		{
			computed = null;
		}
		if (computed == null)
		{
			if (useCalculationErrorString)
			{
				return "#NAME?";
			}
			return formula;
		}
		return Convert.ToString(computed, InvariantCultureUtils.InvariantCulture);
	}
}
