/*
 * Parses a formula string into a flat list of elements and later evaluates it against an
 * IExpressionSupplier. PrepareExpression must run first. For a formula string it tokenizes the
 * text after the first character into apostrophe literals, quoted or bare names, function calls
 * and runs of delimiter characters. For any other string it stores the raw text as the final
 * result. Calculate then either quotes the result of a supplied expression named by the whole
 * formula, or joins the values of the elements, and passes the text prefixed with '=' to
 * FormulaEvaluator.CalculateFormula. The result is cached, and DuringCalculation detects re-entry
 * into the same instance.
 */
using Melnotro.Sch.Base.Extensions;

namespace Melnotro.Sch.Base.Utils.FormulaEvaluator;

public class Expression
{
    /// <summary>
    /// Passed to every ExpressionVariable and ExpressionFunction created while splitting.
    /// </summary>
    private readonly bool hierarchical;
    /// <summary>
    /// Filled by SplitExpression in source order; Calculate concatenates their values in that same
    /// order.
    /// </summary>
    private readonly List<ExpressionElement> expressionElements = new List<ExpressionElement>();
    private readonly string rawExpression;
    private readonly int level;
    /// <summary>
    /// Null means not yet calculated, unless useCalculatedExpressionAsNull is set; once non-null,
    /// Calculate returns it unchanged.
    /// </summary>
    private string calculatedExpression;
    /// <summary>
    /// Set for a null raw expression so that the null cached result counts as final instead of
    /// triggering a calculation.
    /// </summary>
    private bool useCalculatedExpressionAsNull;

    /// <summary>
    /// True while Calculate runs on this instance; a nested Calculate on the same instance, reached
    /// through the supplier, throws instead of recursing forever.
    /// </summary>
    public bool DuringCalculation { get; private set; }
    public string RawValue => rawExpression;
    public Expression(string rawExpression, bool hierarchical, int level)
    {
        this.rawExpression = rawExpression;
        this.hierarchical = hierarchical;
        this.level = level;
    }

    /// <summary>
    /// Returns false only when splitting fails; a non-formula string is taken as already
    /// calculated.
    /// </summary>
    public bool PrepareExpression()
    {
        if (FormulasUtils.IsFormulaString(rawExpression))
        {
            return SplitExpression(rawExpression.Substring(1));
        }

        if (rawExpression == null)
        {
            useCalculatedExpressionAsNull = true;
        }

        calculatedExpression = rawExpression;

        return true;
    }

    public string Calculate(IExpressionSupplier expressionSupplier)
    {
        if (DuringCalculation)
        {
            throw new ArgumentException("Parameter value " + rawExpression + " has a recursive reference");
        }

        DuringCalculation = true;

        // Runs only for a prepared formula that has not been calculated yet; later calls skip
        // straight to the cached value.
        if (calculatedExpression == null && !useCalculatedExpressionAsNull)
        {
            calculatedExpression = string.Empty;

            // The whole formula minus its first character is looked up as a name, so "=Width" asks
            // the supplier for "Width" at this level.
            var expression = expressionSupplier.GetExpression(rawExpression.Substring(1), level);

            if (expression != null)
            {
                // A referenced result becomes a string literal with inner apostrophes doubled:
                // It's becomes 'It''s', and null becomes ''.
                var escapedValue = ExpressionElement.EscapeAllApostrophes(expression.Calculate(expressionSupplier) ?? string.Empty);
                calculatedExpression = "'" + escapedValue + "'";
            }
            else
            {
                // Elements whose value is null, such as blank delimiter runs, contribute nothing.
                foreach (var expressionElement in expressionElements)
                {
                    var value = expressionElement.GetValue(expressionSupplier, level);
                    if (value != null)
                    {
                        calculatedExpression += value;
                    }
                }
            }

            // Example: tokens Width, " + " and 2, with Width resolving to 10, join to "10+2" and
            // are passed as "=10+2".
            calculatedExpression = FormulaEvaluator.CalculateFormula("=" + calculatedExpression, true);
        }

        // Cleared only when the calculation completes without throwing.
        DuringCalculation = false;

        return calculatedExpression;
    }

    /// <summary>
    /// Single left-to-right pass with one open element at a time; an element is added to the list
    /// when a different kind of character starts. Returns false for null input, an unterminated
    /// function call or a failing argument.
    /// </summary>
    private bool SplitExpression(string expression)
    {
        if (expression == null)
        {
            return false;
        }

        ExpressionElement expressionElement = null;
        var insideApostrophe = false;
        var insideQuotationMarks = false;

        for (var i = 0; i < expression.Length; i++)
        {
            var c = expression[i];

            // An apostrophe literal is kept with both quotes as a plain ExpressionElement.
            if (c == '\'' || insideApostrophe)
            {
                // An apostrophe closes the literal only if IsInsideApostrophes finds no later
                // apostrophe before the next delimiter. In 'It''s' the inner pair is kept, while
                // in 'a' + 'b' the second apostrophe closes because '+' comes first.
                if (c == '\'' && insideApostrophe && !IsInsideApostrophes(expression, i + 1))
                {
                    insideApostrophe = false;
                    expressionElement.PushChar(c);
                    expressionElements.Add(expressionElement);
                    expressionElement = null;
                }
                else if (c == '\'' && !insideApostrophe)
                {
                    if (expressionElement != null)
                    {
                        expressionElements.Add(expressionElement);
                    }

                    expressionElement = new ExpressionElement();
                    expressionElement.PushChar(c);
                    insideApostrophe = true;
                }
                else
                {
                    if (expressionElement == null)
                    {
                        return false;
                    }
                    expressionElement.PushChar(c);
                }
            }
            else if (c == '"' || insideQuotationMarks)
            {
                if (c == '"' && insideQuotationMarks)
                {
                    expressionElements.Add(expressionElement);
                    insideQuotationMarks = false;
                    expressionElement = null;
                }
                else if (c == '"' && !insideQuotationMarks)
                {
                    if (expressionElement != null)
                    {
                        expressionElements.Add(expressionElement);
                    }
                    expressionElement = new ExpressionVariable(hierarchical);
                    insideQuotationMarks = true;
                }
                else
                {
                    if (expressionElement == null)
                    {
                        return false;
                    }
                    expressionElement.PushChar(c);
                }
            }
            else if (IsFunction(c, expressionElement))
            {
                var variable = expressionElement as ExpressionVariable;
                if (variable != null)
                {
                    var function = new ExpressionFunction(variable.Value, hierarchical, level);
                    // Starts at 1 for the '(' in c. Parentheses inside apostrophes are not
                    // counted. For max(a,(b)) the inner ')' drops the level to 1 and the loop
                    // continues; the outer one reaches 0 and ends it.
                    var parenthesisLevel = 1;
                    var insideFunctionApostrophe = false;
                    expressionElement = null;

                    while (c != ')' || parenthesisLevel > 0)
                    {
                        function.PushChar(c);
                        // Reaching the end of the text before the matching ')' fails the whole
                        // split.
                        if (i >= expression.Length - 1)
                        {
                            return false;
                        }
                        c = expression[++i];
                        if (c == '(' && !insideFunctionApostrophe)
                        {
                            parenthesisLevel++;
                        }
                        else if (c == ')' && !insideFunctionApostrophe)
                        {
                            parenthesisLevel--;
                        }
                        else if (c == '\'')
                        {
                            insideFunctionApostrophe = !insideFunctionApostrophe;
                        }
                    }

                    function.PushChar(c);
                    // Each argument is parsed as its own Expression, and one failure fails this
                    // split too.
                    if (!function.SplitParameters())
                    {
                        return false;
                    }
                    expressionElements.Add(function);
                }
            }
            else if (IsDelimiter(c) && !IsScientificNotation(c, expressionElement))
            {
                if (expressionElement != null && !(expressionElement is ExpressionConstant))
                {
                    expressionElements.Add(expressionElement);
                    expressionElement = null;
                }
                if (expressionElement == null)
                {
                    expressionElement = new ExpressionConstant();
                }
                expressionElement.PushChar(c);
            }
            else
            {
                // Letters, digits and the NonDelimiters characters extend the current bare name or
                // number token.
                if (expressionElement != null && !(expressionElement is ExpressionVariable))
                {
                    expressionElements.Add(expressionElement);
                    expressionElement = null;
                }
                if (expressionElement == null)
                {
                    expressionElement = new ExpressionVariable(hierarchical);
                }
                expressionElement.PushChar(c);
            }
        }

        // Flushes the token still open at the end of the text.
        if (expressionElement != null)
        {
            expressionElements.Add(expressionElement);
        }

        return true;
    }

    /// <summary>
    /// Characters kept inside names and numbers even though they are neither letters nor digits,
    /// such as the decimal point and the '#' of #13 codes.
    /// </summary>
    private static readonly List<char> NonDelimiters = new List<char>
    {
        '.',
        ',',
        '_',
        '%',
        '#'
    };

    /// <summary>
    /// Whitespace is a delimiter here, as is every other character that is not a letter, digit or
    /// listed exception.
    /// </summary>
    private bool IsDelimiter(char c)
    {
        return !NonDelimiters.Contains(c) && !char.IsLetterOrDigit(c);
    }

    private bool IsFunction(char c, ExpressionElement element)
    {
        if (c == '(')
        {
            var variable = element as ExpressionVariable;
            if (variable != null)
            {
                return Functions.IsSupportedFunction(variable.Value);
            }
        }

        return false;
    }

    /// <summary>
    /// True when the current token, minus a trailing 'e', parses as a number: 2.5e followed by '-'
    /// gives true, while Size followed by '-' gives false because Siz is not a number.
    /// </summary>
    private bool IsScientificNotation(char c, ExpressionElement element)
    {
        if (c == '+' || c == '-')
        {
            var variable = element as ExpressionVariable;
            if (variable != null && variable.Value.EndsWith("e"))
            {
                return InvariantCultureUtils.TryParseDouble(variable.Value.SubstringAsSpan(0, variable.Value.Length - 1), out _);
            }
        }

        return false;
    }

    /// <summary>
    /// Whitespace is skipped. Another apostrophe before any other delimiter means the literal goes
    /// on; a delimiter or the end of the text means it closes.
    /// </summary>
    private bool IsInsideApostrophes(string expression, int startIndex)
    {
        for (var i = startIndex; i < expression.Length; i++)
        {
            if (expression[i] == '\'')
            {
                return true;
            }
            if (!char.IsWhiteSpace(expression[i]) && IsDelimiter(expression[i]))
            {
                return false;
            }
        }

        return false;
    }

    public string GetRawExpression()
    {
        return this.rawExpression;
    }
}
