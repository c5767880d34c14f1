/*
 * Function-call token. The constructor seeds the builder with the name, Expression.SplitExpression
 * pushes the parenthesised text, and SplitParameters must then run to turn the argument list into
 * separate Expression objects. GetValue calculates each argument in order and passes the strings
 * to Functions.InvokeFunction under the stored name.
 */
using System.Text;
using Melnotro.Sch.Base.Extensions;

namespace Melnotro.Sch.Base.Utils.FormulaEvaluator;

public class ExpressionFunction : ExpressionElement
{
    private readonly bool hierarchical;
    private readonly int level;
    private readonly List<Expression> parameters = new List<Expression>(4);
    private string functionName;
    public ExpressionFunction(string value, bool hierarchical, int level)
    {
        Builder = new StringBuilder(value);
        this.hierarchical = hierarchical;
        this.level = level;
    }

    /// <summary>
    /// The name is the text before the first '(', and the arguments lie between it and the last
    /// ')'. Each argument gets '=' prepended so it parses as a formula. For max(a, (b+1)) the name
    /// is max and the arguments are a and (b+1). The method stops with false at the first argument
    /// that fails to prepare.
    /// </summary>
    public bool SplitParameters()
    {
        var value = Builder.ToString();
        var itemEntering = value.IndexOf('(');
        var itemExiting = value.LastIndexOf(')');
        functionName = value.SubstringFromPool(0, itemEntering);

        var parametersString = value.SubstringAsSpan(itemEntering + 1, itemExiting - itemEntering - 1);
        foreach (var p in SplitParameters(parametersString))
        {
            var expression = new Expression("=" + p, hierarchical, level);
            if (expression.PrepareExpression())
            {
                parameters.Add(expression);
            }
            else
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// The level argument is unused here; each argument Expression uses the level it was created
    /// with.
    /// </summary>
    public override string GetValue(IExpressionSupplier expressionSupplier, int level)
    {
        var parametersValues = new string[parameters.Count];
        for (var i = 0; i < parameters.Count; i++)
        {
            parametersValues[i] = parameters[i].Calculate(expressionSupplier);
        }

        return Functions.InvokeFunction(functionName, parametersValues);
    }

    /// <summary>
    /// Splits only on commas outside nested parentheses and apostrophes, so f(a,b),'x,y' gives
    /// f(a,b) and 'x,y'. The result always holds at least one entry, which is an empty string for
    /// an empty list.
    /// </summary>
    private string[] SplitParameters(ReadOnlySpan<char> parametersString)
    {
        var parenthesisLevel = 0;
        var insideApostrophe = false;
        var parameters = new List<string>();
        var valuesStringBuilder = new StringBuilder();

        foreach (var c in parametersString)
        {
            if (c == ',' && parenthesisLevel == 0 && !insideApostrophe)
            {
                parameters.Add(valuesStringBuilder.ToString());
                valuesStringBuilder = new StringBuilder();
            }
            else
            {
                valuesStringBuilder.Append(c);
                if (c == '(' && !insideApostrophe)
                {
                    parenthesisLevel++;
                }
                else if (c == ')' && !insideApostrophe)
                {
                    parenthesisLevel--;
                }
                else if (c == '\'')
                {
                    insideApostrophe = !insideApostrophe;
                }
            }
        }

        parameters.Add(valuesStringBuilder.ToString());

        return parameters.ToArray();
    }
}
