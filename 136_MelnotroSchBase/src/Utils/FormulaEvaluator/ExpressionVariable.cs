/*
 * Resolves a name or numeric token into text the evaluator can consume. GetValue tries, in order:
 * new-line code runs, single #n character codes, the pi and e constants, an expression supplied
 * for the name at the current level, the special name value, and a plain number. A leading digit
 * on anything else throws, and all other names become an empty literal. Supplied results pass
 * through Wrap, which keeps plain numbers bare and turns everything else into an apostrophe-quoted
 * literal.
 */
using Melnotro.Sch.Base.Extensions;

namespace Melnotro.Sch.Base.Utils.FormulaEvaluator;

public sealed class ExpressionVariable : ExpressionElement
{
    private const string DoubleApostrophe = "''";
    private const string DelphiNewLine = "#13#10";
    private const int DelphiNewLineLength = 6;
    /// <summary>
    /// Looked up case-insensitively, so PI matches; checked before the supplier, so these names
    /// cannot be overridden by a parameter.
    /// </summary>
    private static readonly Dictionary<string, string> Constants = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase)
    {
        {"pi", Math.PI.ToString(InvariantCultureUtils.InvariantCulture)},
        {"e", Math.E.ToString(InvariantCultureUtils.InvariantCulture)}
    };

    private readonly bool hierarchical;
    public ExpressionVariable(bool hierarchical)
    {
        this.hierarchical = hierarchical;
    }
    /// <summary>
    /// Null becomes ''. A number without an exponent and without a leading zero stays bare, with
    /// commas replaced by dots. Anything else is escaped and quoted unless already quoted, so 1e5
    /// becomes '1e5' and 007 becomes '007'.
    /// </summary>
    private string Wrap(string variableValue)
    {
        if (variableValue == null)
        {
            return DoubleApostrophe;
        }

        if (InvariantCultureUtils.TryParseDouble(variableValue, out _))
        {
            var hasExponent = variableValue.IndexOf('E'.ToString(), StringComparison.OrdinalIgnoreCase) >= 0;
            var needsToBeTreatedAsString = ShouldBeTreatedAsString(variableValue);
            if (!hasExponent && !needsToBeTreatedAsString)
            {
                return FixDoubleFormat(variableValue);
            }
        }

        variableValue = EscapeApostrophe(variableValue);

        var isInApostrophes = variableValue.IsInApostrophes();
        // The bare value '' counts as unquoted and is wrapped again to ''''.
        if (variableValue == DoubleApostrophe)
        {
            isInApostrophes = false;
        }

        return isInApostrophes ? variableValue : "'" + variableValue + "'";
    }

    private string FixDoubleFormat(string value)
    {
        return value.Replace(',', '.');
    }
    /// <summary>
    /// Tests if the value should be treated as a string or a double
    /// </summary>
    private bool ShouldBeTreatedAsString(string value)
    {
        // A leading zero, after an optional sign, on text longer than one character keeps it as a
        // string; 0 alone stays numeric.
        return value.Length > 1 && (value.StartsWith("0") || value.StartsWith("-0") || value.StartsWith("+0"));
    }

    /// <summary>
    /// Succeeds only when the whole value is a repetition of #13#10, ignoring case: #13#10#13#10
    /// gives a count of 2. An empty value also succeeds, with a count of 0.
    /// </summary>
    private bool CountDelphiNewLines(string value, out int newLinesCount)
    {
        newLinesCount = 0;
        if (value.Length % DelphiNewLineLength != 0)
        {
            return false;
        }
        for (var i = 0; i < value.Length; i += DelphiNewLineLength)
        {
            if (!value.AsSpan().Slice(i, DelphiNewLineLength).Equals(DelphiNewLine, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            newLinesCount++;
        }

        return true;
    }

    public override string GetValue(IExpressionSupplier expressionSupplier, int level)
    {
        var variableValue = Builder.ToString();

        // An empty token lands here too and yields ''.
        if (CountDelphiNewLines(variableValue, out var delphiNewLinesCount))
        {
            var result = string.Empty;
            for (var i = 0; i < delphiNewLinesCount; i++)
            {
                result += Environment.NewLine;
            }

            return "'" + result + "'";
        }

        // #n becomes the single character with code n, in apostrophes.
        if (variableValue.StartsWith("#") && int.TryParse(variableValue.Substring(1), out var charCode))
        {
            return "'" + (char)charCode + "'";
        }

        if (Constants.TryGetValue(variableValue, out var constant))
        {
            return constant;
        }

        var expression = expressionSupplier.GetExpression(variableValue, level);

        if (expression != null)
        {
            return Wrap(expression.Calculate(expressionSupplier));
        }

        // The name value, in any case, becomes Value, gets '=' in front when not hierarchical, and
        // is quoted as 'Value' or '=Value'.
        if (string.Equals(variableValue, "value", StringComparison.OrdinalIgnoreCase))
        {
            variableValue = InvariantCultureUtils.InvariantCulture.TextInfo.ToTitleCase(variableValue.ToLower());
            if (!hierarchical)
            {
                variableValue = "=" + variableValue;
            }
            return Wrap(variableValue);
        }

        if (InvariantCultureUtils.TryParseDouble(variableValue, out _))
        {
            return FixDoubleFormat(variableValue);
        }

        // A token that starts with a digit but is not a number, such as 2x, throws; other unknown
        // names yield ''.
        if (variableValue.Length > 0 && char.IsNumber(variableValue[0]))
        {
            throw new InvalidExpressionException();
        }

        return DoubleApostrophe;
    }
}
