// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DevExpress.Data.Filtering {
    /// <summary>
    /// Reads the criteria language: [property], 'text' (quotes doubled inside), numbers, True, False,
    /// Null, ? (the next parameter); = == &lt;&gt; != &gt; &gt;= &lt; &lt;=, Like (a custom "Like" function),
    /// Between(a, b), In(a, b ...), Is [Not] Null, Not / !, And / &amp;&amp;, Or / ||, parentheses and
    /// functions by their names (IsNull with one operand is the IsNull operator).
    /// </summary>
    internal sealed class CriteriaParser {
        private static readonly Dictionary<string, BinaryOperatorType> Comparisons = new Dictionary<string, BinaryOperatorType> {
            ["="] = BinaryOperatorType.Equal, ["=="] = BinaryOperatorType.Equal,
            ["<>"] = BinaryOperatorType.NotEqual, ["!="] = BinaryOperatorType.NotEqual,
            [">"] = BinaryOperatorType.Greater, [">="] = BinaryOperatorType.GreaterOrEqual,
            ["<"] = BinaryOperatorType.Less, ["<="] = BinaryOperatorType.LessOrEqual,
        };

        private readonly string text;
        private readonly Queue<object> parameters;
        private int pos;

        public CriteriaParser(string text, object[] parameters) {
            this.text = text;
            this.parameters = new Queue<object>(parameters ?? new object[0]);
        }

        public CriteriaOperator ParseAll() {
            var result = ParseOr();
            SkipSpaces();
            if (pos < text.Length) throw Error("unexpected text");
            return result;
        }

        private CriteriaOperator ParseOr() => ParseGroup(GroupOperatorType.Or, "Or", "||", ParseAnd);

        private CriteriaOperator ParseAnd() => ParseGroup(GroupOperatorType.And, "And", "&&", ParseNot);

        private CriteriaOperator ParseGroup(GroupOperatorType type, string word, string symbol, Func<CriteriaOperator> operand) {
            var operands = new List<CriteriaOperator> { operand() };
            while (TakeWord(word) || Take(symbol)) operands.Add(operand());
            return operands.Count == 1 ? operands[0] : new GroupOperator(type, operands);
        }

        private CriteriaOperator ParseNot() {
            if (TakeWord("Not") || (Peek("!") && !Peek("!=") && Take("!"))) return new UnaryOperator(UnaryOperatorType.Not, ParseNot());
            return ParseComparison();
        }

        /// <summary>
        /// Arithmetic such as [A] + 1 is not read in this stub and fails as unexpected text, while
        /// the DevExpress parser reads + - * / % and the bitwise operators, which CriteriaWriter
        /// below still writes.
        /// </summary>
        private CriteriaOperator ParseComparison() {
            var left = ParsePrimary();
            foreach (var op in Comparisons.Keys.OrderByDescending(k => k.Length)) {
                if (Take(op)) return new BinaryOperator(left, ParsePrimary(), Comparisons[op]);
            }
            if (TakeWord("Like")) return new FunctionOperator(FunctionOperatorType.Custom, new ConstantValue("Like"), left, ParsePrimary());
            if (TakeWord("Between")) {
                var range = ParseArguments();
                if (range.Count != 2) throw Error("Between takes two values");
                return new BetweenOperator(left, range[0], range[1]);
            }
            if (TakeWord("In")) return new InOperator(left, ParseArguments());
            if (TakeWord("Is")) {
                bool not = TakeWord("Not");
                if (!TakeWord("Null")) throw Error("Null expected");
                var isNull = new UnaryOperator(UnaryOperatorType.IsNull, left);
                return not ? new UnaryOperator(UnaryOperatorType.Not, isNull) : (CriteriaOperator)isNull;
            }
            return left;
        }

        private CriteriaOperator ParsePrimary() {
            SkipSpaces();
            if (pos >= text.Length) throw Error("operand expected");
            char c = text[pos];
            if (c == '(') {
                pos++;
                var inner = ParseOr();
                Expect(")");
                return inner;
            }
            if (c == '[') {
                int end = text.IndexOf(']', pos);
                if (end < 0) throw Error("] expected");
                var property = new OperandProperty(text.Substring(pos + 1, end - pos - 1));
                pos = end + 1;
                return property;
            }
            if (c == '\'') return new ConstantValue(ReadText());
            if (c == '?') {
                pos++;
                if (parameters.Count == 0) throw Error("no parameter for ?");
                return new OperandValue(parameters.Dequeue());
            }
            // Number suffixes such as 1m or 2L, and date literals between # signs, are not read in
            // this stub, unlike the DevExpress parser.
            if (char.IsDigit(c) || c == '-' || c == '.') return new ConstantValue(ReadNumber());
            string name = ReadName();
            if (name.Length == 0) throw Error("operand expected");
            if (name.Equals("True", StringComparison.OrdinalIgnoreCase)) return new ConstantValue(true);
            if (name.Equals("False", StringComparison.OrdinalIgnoreCase)) return new ConstantValue(false);
            if (name.Equals("Null", StringComparison.OrdinalIgnoreCase)) return new ConstantValue(null);
            // A bare name other than True, False or Null is taken as a function and must be
            // followed by parentheses, so Age > 1 fails with "( expected" in this stub, while
            // DevExpress reads an unbracketed name as a property.
            var arguments = ParseArguments();
            if (name.Equals("IsNull", StringComparison.OrdinalIgnoreCase) && arguments.Count == 1) return new UnaryOperator(UnaryOperatorType.IsNull, arguments[0]);
            if (Enum.TryParse(name, true, out FunctionOperatorType function) && function != FunctionOperatorType.None && function != FunctionOperatorType.Custom) {
                return new FunctionOperator(function, arguments);
            }
            return new FunctionOperator(FunctionOperatorType.Custom, new[] { new ConstantValue(name) }.Concat(arguments));
        }

        private List<CriteriaOperator> ParseArguments() {
            Expect("(");
            var arguments = new List<CriteriaOperator>();
            if (!Take(")")) {
                do arguments.Add(ParseOr()); while (Take(","));
                Expect(")");
            }
            return arguments;
        }

        private string ReadText() {
            var value = new StringBuilder();
            pos++;
            while (true) {
                if (pos >= text.Length) throw Error("' expected");
                if (text[pos] == '\'') {
                    if (pos + 1 < text.Length && text[pos + 1] == '\'') {
                        value.Append('\'');
                        pos += 2;
                        continue;
                    }
                    pos++;
                    return value.ToString();
                }
                value.Append(text[pos++]);
            }
        }

        private object ReadNumber() {
            int start = pos;
            if (text[pos] == '-') pos++;
            while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.')) pos++;
            string number = text.Substring(start, pos - start);
            if (int.TryParse(number, NumberStyles.Integer, CultureInfo.InvariantCulture, out int integer)) return integer;
            if (double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out double real)) return real;
            throw Error("bad number " + number);
        }

        private string ReadName() {
            int start = pos;
            while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_')) pos++;
            return text.Substring(start, pos - start);
        }

        private void SkipSpaces() {
            while (pos < text.Length && char.IsWhiteSpace(text[pos])) pos++;
        }

        private bool Peek(string symbol) {
            SkipSpaces();
            return string.CompareOrdinal(text, pos, symbol, 0, symbol.Length) == 0;
        }

        private bool Take(string symbol) {
            if (!Peek(symbol)) return false;
            pos += symbol.Length;
            return true;
        }

        private bool TakeWord(string word) {
            SkipSpaces();
            int end = pos + word.Length;
            if (end > text.Length || string.Compare(text, pos, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
            if (end < text.Length && (char.IsLetterOrDigit(text[end]) || text[end] == '_')) return false;
            pos = end;
            return true;
        }

        private void Expect(string symbol) {
            if (!Take(symbol)) throw Error(symbol + " expected");
        }

        private CriteriaParserException Error(string what) => new CriteriaParserException($"{what} at {pos} in: {text}");
    }

    /// <summary>Writes a criterion in the criteria language that <see cref="CriteriaParser"/> reads.</summary>
    internal static class CriteriaWriter {
        private static readonly Dictionary<BinaryOperatorType, string> Symbols = new Dictionary<BinaryOperatorType, string> {
            [BinaryOperatorType.Equal] = "=", [BinaryOperatorType.NotEqual] = "<>",
            [BinaryOperatorType.Greater] = ">", [BinaryOperatorType.GreaterOrEqual] = ">=",
            [BinaryOperatorType.Less] = "<", [BinaryOperatorType.LessOrEqual] = "<=",
            [BinaryOperatorType.BitwiseAnd] = "&", [BinaryOperatorType.BitwiseOr] = "|", [BinaryOperatorType.BitwiseXor] = "^",
            [BinaryOperatorType.Divide] = "/", [BinaryOperatorType.Modulo] = "%", [BinaryOperatorType.Multiply] = "*",
            [BinaryOperatorType.Plus] = "+", [BinaryOperatorType.Minus] = "-",
        };

        public static string Write(CriteriaOperator criteria) {
            switch (criteria) {
                case null:
                    return "";
                case OperandProperty property:
                    return "[" + property.PropertyName + "]";
                case OperandValue value:
                    return Value(value.Value);
                case GroupOperator group:
                    return string.Join(group.OperatorType == GroupOperatorType.And ? " And " : " Or ", group.Operands.Select(Nested));
                case UnaryOperator unary when unary.OperatorType == UnaryOperatorType.IsNull:
                    return Nested(unary.Operand) + " Is Null";
                case UnaryOperator unary when unary.OperatorType == UnaryOperatorType.Not:
                    return "Not " + Nested(unary.Operand);
                case UnaryOperator unary:
                    return (unary.OperatorType == UnaryOperatorType.Minus ? "-" : unary.OperatorType == UnaryOperatorType.Plus ? "+" : "~") + Nested(unary.Operand);
                case BinaryOperator binary:
                    return Nested(binary.LeftOperand) + " " + Symbols[binary.OperatorType] + " " + Nested(binary.RightOperand);
                case BetweenOperator between:
                    return Nested(between.TestExpression) + " Between(" + Write(between.BeginExpression) + ", " + Write(between.EndExpression) + ")";
                case InOperator inOperator:
                    return Nested(inOperator.LeftOperand) + " In (" + string.Join(", ", inOperator.Operands.Select(Write)) + ")";
                case FunctionOperator function when function.OperatorType == FunctionOperatorType.Custom && function.Operands.Count == 3
                        && function.Operands[0] is OperandValue like && "Like".Equals(like.Value as string, StringComparison.OrdinalIgnoreCase):
                    return Nested(function.Operands[1]) + " Like " + Nested(function.Operands[2]);
                case FunctionOperator function when function.OperatorType == FunctionOperatorType.Custom:
                    return (function.Operands.FirstOrDefault() as OperandValue)?.Value + "(" + string.Join(", ", function.Operands.Skip(1).Select(Write)) + ")";
                case FunctionOperator function:
                    return function.OperatorType + "(" + string.Join(", ", function.Operands.Select(Write)) + ")";
                default:
                    throw new NotSupportedException(criteria.GetType().Name);
            }
        }

        /// <summary>An operand inside another operator, in parentheses where it is itself made of operators.</summary>
        private static string Nested(CriteriaOperator operand) =>
            operand is GroupOperator || operand is BinaryOperator || operand is UnaryOperator || operand is BetweenOperator || operand is InOperator
                ? "(" + Write(operand) + ")"
                : Write(operand);

        private static string Value(object value) {
            switch (value) {
                case null: return "Null";
                case string s: return "'" + s.Replace("'", "''") + "'";
                case bool b: return b ? "True" : "False";
                // DateTime, Guid and decimal values land here and are written without quotes or
                // markers, in a form this parser does not read back, while DevExpress writes dates
                // between # signs, Guids in braces and decimals with an m suffix.
                case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
                default: return "'" + value.ToString().Replace("'", "''") + "'";
            }
        }
    }
}
