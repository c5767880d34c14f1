/*
 * Evaluates an arithmetic string by recursive descent. Sum handles + and -, and calls Product for
 * * and /, which calls Factor for numbers, unary minus and parentheses, so multiplication binds
 * tighter and each level is left-associative. All three share one position index passed by ref,
 * and each advances it past what it consumes. A null from any level stops the loops above it and
 * propagates up, and Evaluate also rejects leftover characters and catches division by zero.
 */
using System.Globalization;

namespace Melnotro.Designer.InteractiveProperties.DataModel.Implementation.Helpers
{
    /// <summary>
    /// Works out an arithmetic entry: numbers, + - * /, unary minus and parentheses. Anything else
    /// (a unit, a name, a division by zero) gives null.
    /// </summary>
    public static class MathStringEvaluator
    {
        public static decimal? Evaluate(string expression)
        {
            if (string.IsNullOrWhiteSpace(expression))
                return null;
            var position = 0;
            // Only spaces are removed, so '2 * (3+1)' parses, but a tab stays in the text and
            // makes the parse give null.
            var text = expression.Replace(" ", string.Empty);
            try
            {
                var value = Sum(text, ref position);
                // Unconsumed input leaves position short of the length and yields null: in '3mm'
                // only '3' is read, so position is 1, not 3.
                return position == text.Length ? value : null;
            }
            catch (System.DivideByZeroException)
            {
                return null;
            }
        }

        private static decimal? Sum(string text, ref int position)
        {
            var value = Product(text, ref position);
            while (value.HasValue && position < text.Length && (text[position] == '+' || text[position] == '-'))
            {
                var op = text[position++];
                var right = Product(text, ref position);
                value = right.HasValue ? (op == '+' ? value + right : value - right) : null;
            }
            return value;
        }

        private static decimal? Product(string text, ref int position)
        {
            var value = Factor(text, ref position);
            while (value.HasValue && position < text.Length && (text[position] == '*' || text[position] == '/'))
            {
                var op = text[position++];
                var right = Factor(text, ref position);
                value = right.HasValue ? (op == '*' ? value * right : value / right) : null;
            }
            return value;
        }

        private static decimal? Factor(string text, ref int position)
        {
            if (position >= text.Length)
                return null;
            if (text[position] == '-')
            {
                position++;
                // Negation recurses into Factor only, so '-2*3' is (-2)*3 and '--4' is 4.
                return -Factor(text, ref position);
            }
            if (text[position] == '(')
            {
                position++;
                var value = Sum(text, ref position);
                if (position >= text.Length || text[position] != ')')
                    return null;
                position++;
                return value;
            }
            var start = position;
            while (position < text.Length && (char.IsDigit(text[position]) || text[position] == '.'))
                position++;
            // Digits and dots are taken greedily. An empty run, such as an operator or letter
            // where a number belongs, fails TryParse and gives null, and so does a run with two
            // dots such as '1.2.3'.
            return decimal.TryParse(text.Substring(start, position - start), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out var number)
                ? number
                : (decimal?)null;
        }
    }
}
