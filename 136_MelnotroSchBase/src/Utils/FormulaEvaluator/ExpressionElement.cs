/*
 * Base token of a split formula. PushChar appends characters to Builder, and GetValue returns the
 * trimmed text with apostrophes doubled, or null when the text is blank.
 */
using System.Text;

namespace Melnotro.Sch.Base.Utils.FormulaEvaluator;

public class ExpressionElement
{
    /// <summary>
    /// When IsInApostrophes reports true, the first and last characters are excluded from the
    /// replacement, so a surrounding pair stays single: 'It's' becomes 'It''s'.
    /// </summary>
    public static string EscapeApostrophe(string value)
    {
        var offset = 0;
        var valueLength = value.Length;
        if (value.IsInApostrophes())
        {
            offset = 1;
            valueLength = value.Length - 2;
        }

        var stringBuilder = new StringBuilder(value);
        stringBuilder.Replace("'", "''", offset, valueLength);
        return stringBuilder.ToString();
    }

    public static string EscapeAllApostrophes(string value)
    {
        return value.Replace("'", "''");
    }

    public string Value => Builder.ToString();

    protected StringBuilder Builder { get; set; } = new StringBuilder();

    public void PushChar(char c)
    {
        Builder.Append(c);
    }

    public virtual string GetValue(IExpressionSupplier expressionSupplier, int level)
    {
        var value = EscapeApostrophe(Builder.ToString().Trim());
        return string.IsNullOrEmpty(value) ? null : value;
    }
}
