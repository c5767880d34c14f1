/*
 * Turns an expression tree into the text form described above and reads such text back into a
 * tree. Serialize walks the tree recursively through Write and FormatConstant, putting every
 * operation in its own parentheses, so the written text never depends on precedence. Deserialize
 * hands the text to a one-use Parser that keeps a read position and climbs operator precedence,
 * asking the evaluator which words are operators or functions and having it build each node. The
 * whole text must be consumed; leftover or malformed input raises a FormatException naming the
 * position.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Melnotro.BOM.ExpressionEvaluator
{
    /// <summary>
    /// The text form of an expression: properties in brackets ([Comment], a ']' doubled), text in
    /// single quotes (a quote doubled), numbers with a '.' decimal point, true, false and null;
    /// functions as Name(a, b); operators between their operands, each operation written in
    /// parentheses: ([Quantity] &gt; 2), (Not [Fitted]). When read, a higher operator precedence
    /// binds tighter.
    /// </summary>
    public sealed class StringExpressionSerializer : AbstractExpressionSerializer<string>
    {
        /// <summary>
        /// Answers which words are operators or functions and builds the parsed nodes; the static
        /// writing path never uses it.
        /// </summary>
        private readonly AbstractExpressionEvaluator evaluator;

        public StringExpressionSerializer(AbstractExpressionEvaluator evaluator)
        {
            this.evaluator = evaluator;
        }

        public override string Serialize(AbstractExpression expression)
        {
            var builder = new StringBuilder();
            Write(builder, expression);
            return builder.ToString();
        }

        public override AbstractExpression Deserialize(string expression)
        {
            var parser = new Parser(evaluator, expression);
            // int.MinValue lets the top level take a binary operator of any precedence; ExpectEnd
            // then rejects text after a complete expression, so "[A] [B]" fails instead of
            // returning [A].
            var result = parser.ParseExpression(int.MinValue);
            parser.ExpectEnd();
            return result;
        }

        private static void Write(StringBuilder builder, AbstractExpression expression)
        {
            switch (expression)
            {
                case PropertyExpression property:
                    // Doubling ']' lets ReadQuoted tell it from the closing bracket: a property
                    // named a]b is written [a]]b].
                    builder.Append('[').Append(property.Name.Replace("]", "]]")).Append(']');
                    break;
                case ConstantExpression constant:
                    builder.Append(FormatConstant(constant.Value));
                    break;
                case OperatorExpression operation:
                    builder.Append('(');
                    // A null left operand marks a unary operation, written operator first, as (Not
                    // [Fitted]).
                    if (operation.LeftOperand != null)
                    {
                        Write(builder, operation.LeftOperand);
                        builder.Append(' ');
                    }
                    // The space also keeps a symbol operator apart from a signed operand: without
                    // it, - before -1 would read back as the single word --.
                    builder.Append(operation.Operator.Name).Append(' ');
                    Write(builder, operation.RightOperand);
                    builder.Append(')');
                    break;
                case FunctionExpression function:
                    builder.Append(function.Function.Name).Append('(');
                    for (int i = 0; i < function.Parameters.Count; i++)
                    {
                        if (i > 0)
                            builder.Append(", ");
                        Write(builder, function.Parameters[i]);
                    }
                    builder.Append(')');
                    break;
                default:
                    // A null expression lands here too, and its message then names no type.
                    throw new NotSupportedException($"Unknown expression: {expression?.GetType()}");
            }
        }

        private static string FormatConstant(object value)
        {
            switch (value)
            {
                case null:
                    return "null";
                case string s:
                    return "'" + s.Replace("'", "''") + "'";
                case bool b:
                    return b ? "true" : "false";
                case double or float or decimal:
                    // decimal keeps its own digits; float is widened to double first; both use the
                    // invariant '.' separator.
                    var text = Convert.ToString(value is decimal ? value : Convert.ToDouble(value), CultureInfo.InvariantCulture);
                    // A whole value such as 2.0 formats as "2"; appending ".0" makes the parser
                    // read it back as a double, not an int. Text with a point, an exponent (1E+20)
                    // or a non-finite name is left as it is.
                    return text.IndexOfAny(new[] { '.', 'E', 'N', 'I' }) < 0 ? text + ".0" : text;
                case IConvertible when value.GetType().IsPrimitive:
                    // Integral primitives such as int and long are written bare, e.g. 42, and
                    // ReadNumber reads them back.
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
                default:
                    // Any other value is written as quoted text, so it reads back as a string
                    // constant.
                    return "'" + Convert.ToString(value, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
            }
        }

        /// <summary>
        /// Every Read and Parse method advances the shared position; a method that looks ahead and
        /// finds nothing it wants puts position back where it started.
        /// </summary>
        private sealed class Parser
        {
            private readonly AbstractExpressionEvaluator evaluator;
            private readonly string text;
            private int position;

            public Parser(AbstractExpressionEvaluator evaluator, string text)
            {
                this.evaluator = evaluator;
                // Null text becomes empty, which then fails as a missing operand at position 0.
                this.text = text ?? string.Empty;
            }

            public void ExpectEnd()
            {
                SkipSpaces();
                if (position < text.Length)
                    throw Error("end of text");
            }

            /// <summary>
            /// Parses one operand, possibly under a prefix operator, then absorbs binary operators
            /// whose precedence is at least minPrecedence, and returns at the first lower one so
            /// that an enclosing call can take it.
            /// </summary>
            public AbstractExpression ParseExpression(int minPrecedence)
            {
                AbstractExpression left;
                SkipSpaces();
                int start = position;
                string word = ReadOperatorName();
                // A word is a prefix operator only if the evaluator knows it, it is not a
                // same-named function followed by '(', and the operator allows unary use.
                if (word != null && evaluator.IsOperator(word) && !IsFunctionCall(word)
                    && evaluator.FindOperator(word).Arity.Contains(OperatorArity.Unary))
                {
                    var unary = evaluator.FindOperator(word);
                    // The operand is parsed at the operator's own precedence, so binary operators
                    // of equal or higher precedence go inside it: with Not above And, Not [A] And
                    // [B] reads as (Not [A]) And [B].
                    left = unary.GetExpression(ParseExpression(unary.Precedence));
                }
                else
                {
                    // The word is given back and read as an operand; a '-' without unary use is
                    // then read as the sign of a number.
                    position = start;
                    left = ParsePrimary();
                }

                while (true)
                {
                    SkipSpaces();
                    start = position;
                    word = ReadOperatorName();
                    // A bracket, comma, closing parenthesis or unknown word ends this operand;
                    // rewinding lets the caller see it again.
                    if (word == null || !evaluator.IsOperator(word))
                    {
                        position = start;
                        return left;
                    }
                    var binary = evaluator.FindOperator(word);
                    if (!binary.Arity.Contains(OperatorArity.Binary) || binary.Precedence < minPrecedence)
                    {
                        position = start;
                        return left;
                    }
                    // Parsing the right side at precedence + 1 stops it at an operator of the same
                    // precedence, so such operators chain leftward: [A] - [B] - [C] gives (([A] -
                    // [B]) - [C]).
                    left = binary.GetExpression(left, ParseExpression(binary.Precedence + 1));
                }
            }

            private bool IsFunctionCall(string word)
            {
                if (!evaluator.IsFunction(word))
                    return false;
                // This moves the position past spaces, which callers either skip anyway or undo by
                // rewinding.
                SkipSpaces();
                return position < text.Length && text[position] == '(';
            }

            private AbstractExpression ParsePrimary()
            {
                SkipSpaces();
                if (position >= text.Length)
                    throw Error("an operand");
                char c = text[position];
                if (c == '(')
                {
                    position++;
                    // Parentheses only group: the inner tree is returned without a node of its
                    // own.
                    var inner = ParseExpression(int.MinValue);
                    Expect(')');
                    return inner;
                }
                if (c == '[')
                    return evaluator.GetPropertyExpression(ReadQuoted('[', ']'));
                if (c == '\'')
                    return evaluator.GetConstantExpression(ReadQuoted('\'', '\''));
                if (char.IsDigit(c) || c == '-' || c == '+' || c == '.')
                    return evaluator.GetConstantExpression(ReadNumber());
                if (char.IsLetter(c) || c == '_')
                {
                    string name = ReadIdentifier();
                    SkipSpaces();
                    if (position < text.Length && text[position] == '(')
                    {
                        position++;
                        var parameters = new List<AbstractExpression>();
                        SkipSpaces();
                        if (position < text.Length && text[position] == ')')
                        {
                            position++;
                        }
                        else
                        {
                            do
                            {
                                parameters.Add(ParseExpression(int.MinValue));
                                SkipSpaces();
                            } while (position < text.Length && text[position++] == ',');
                            // Any other consumed character has to be the closing parenthesis.
                            if (text[position - 1] != ')')
                                throw Error("')'");
                        }
                        // The function is picked by its name and the number of arguments read.
                        return evaluator.FindFunction(name, parameters.Count).GetExpression(parameters);
                    }
                    // Keywords match in any case, so True and NULL also parse; null is built
                    // directly rather than through the evaluator.
                    switch (name.ToLowerInvariant())
                    {
                        case "null":
                            return new ConstantExpression(null);
                        case "true":
                            return evaluator.GetConstantExpression(true);
                        case "false":
                            return evaluator.GetConstantExpression(false);
                        default:
                            // A bare word is a constant word, as the Group function's AND and OR.
                            return evaluator.GetConstantExpression(name);
                    }
                }
                // Reached for a character that cannot start an operand, such as ')' or ','.
                throw Error("an operand");
            }

            private string ReadOperatorName()
            {
                if (position >= text.Length)
                    return null;
                char c = text[position];
                if (char.IsLetter(c) || c == '_')
                    return ReadIdentifier();
                int start = position;
                // Symbols are read greedily, so adjacent symbols form one word: <= is one operator
                // name.
                while (position < text.Length && "=!<>&|+-*/%^~".IndexOf(text[position]) >= 0)
                    position++;
                return position > start ? text.Substring(start, position - start) : null;
            }

            private string ReadIdentifier()
            {
                int start = position;
                while (position < text.Length && (char.IsLetterOrDigit(text[position]) || text[position] == '_'))
                    position++;
                return text.Substring(start, position - start);
            }

            private object ReadNumber()
            {
                int start = position;
                if (text[position] == '-' || text[position] == '+')
                    position++;
                // Letters are taken too, so the exponent E is included and a token like 12ab is
                // read whole and rejected; a sign counts only right after E, as in 1.5E-3.
                while (position < text.Length && (char.IsLetterOrDigit(text[position]) || text[position] == '.'
                       || ((text[position] == '-' || text[position] == '+') && char.ToUpperInvariant(text[position - 1]) == 'E')))
                    position++;
                string number = text.Substring(start, position - start);
                // 3000000000 exceeds int.MaxValue and stays long; smaller integers become int.
                if (long.TryParse(number, NumberStyles.Integer, CultureInfo.InvariantCulture, out long integer))
                    return integer >= int.MinValue && integer <= int.MaxValue ? (object)(int)integer : integer;
                if (double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out double real))
                    return real;
                // Moving back makes the error report where the number started.
                position = start;
                throw Error("a number");
            }

            /// <summary>
            /// Starts on the opening character; a doubled closing character stands for one, and
            /// text ending before the close raises an error.
            /// </summary>
            private string ReadQuoted(char open, char close)
            {
                position++;
                var builder = new StringBuilder();
                while (position < text.Length)
                {
                    char c = text[position++];
                    if (c == close)
                    {
                        if (position < text.Length && text[position] == close)
                        {
                            builder.Append(close);
                            position++;
                            continue;
                        }
                        return builder.ToString();
                    }
                    builder.Append(c);
                }
                throw Error($"'{close}'");
            }

            private void Expect(char c)
            {
                SkipSpaces();
                if (position >= text.Length || text[position] != c)
                    throw Error($"'{c}'");
                position++;
            }

            private void SkipSpaces()
            {
                while (position < text.Length && char.IsWhiteSpace(text[position]))
                    position++;
            }

            /// <summary>
            /// The message carries the current position and the whole text; callers throw the
            /// returned exception.
            /// </summary>
            private FormatException Error(string expected) =>
                new FormatException($"Expected {expected} at position {position} of the expression \"{text}\".");
        }
    }
}
