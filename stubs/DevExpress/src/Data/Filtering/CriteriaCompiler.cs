// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace DevExpress.Data.Filtering {
    /// <summary>The properties a criterion may name on objects of one type (its interfaces' too).</summary>
    public sealed class CriteriaCompilerDescriptor {
        private readonly Dictionary<string, PropertyInfo> properties;

        private CriteriaCompilerDescriptor(Type type) {
            properties = new[] { type }.Concat(type.GetInterfaces())
                .SelectMany(t => t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                .GroupBy(p => p.Name, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);
        }

        public static CriteriaCompilerDescriptor Get<T>() => new CriteriaCompilerDescriptor(typeof(T));

        internal object GetValue(object item, string name) {
            if (!properties.TryGetValue(name, out var property))
                throw new InvalidOperationException("Unknown property '" + name + "'.");
            return property.GetValue(item);
        }
    }

    /// <summary>Turns a criterion into a predicate over objects: operators, comparisons, groups, In, Between and the text functions.</summary>
    public static class CriteriaCompiler {
        public static Func<T, bool> ToPredicate<T>(CriteriaOperator criteria, CriteriaCompilerDescriptor descriptor) {
            return item => criteria is null || Equals(Evaluate(criteria, item, descriptor), true);
        }

        private static object Evaluate(CriteriaOperator op, object item, CriteriaCompilerDescriptor d) {
            switch (op) {
                case null: return null;
                case OperandProperty p: return d.GetValue(item, p.PropertyName);
                case OperandValue v: return v.Value;
                case GroupOperator g:
                    return g.OperatorType == GroupOperatorType.And
                        ? g.Operands.All(o => Equals(Evaluate(o, item, d), true))
                        : g.Operands.Any(o => Equals(Evaluate(o, item, d), true));
                case UnaryOperator u: {
                    var value = Evaluate(u.Operand, item, d);
                    switch (u.OperatorType) {
                        case UnaryOperatorType.Not: return !Equals(value, true);
                        case UnaryOperatorType.IsNull: return value is null;
                        case UnaryOperatorType.Minus: return -Convert.ToDouble(value, CultureInfo.InvariantCulture);
                        // BitwiseNot and Plus fall here and return the operand unchanged in this
                        // stub, while DevExpress inverts the bits of an integer operand for
                        // BitwiseNot.
                        default: return value;
                    }
                }
                case BinaryOperator b: return Binary(b.OperatorType, Evaluate(b.LeftOperand, item, d), Evaluate(b.RightOperand, item, d));
                case InOperator i: {
                    var value = Evaluate(i.LeftOperand, item, d);
                    return i.Operands.Any(o => Compare(value, Evaluate(o, item, d)) == 0);
                }
                case BetweenOperator bt: {
                    var value = Evaluate(bt.TestExpression, item, d);
                    return Compare(value, Evaluate(bt.BeginExpression, item, d)) >= 0 && Compare(value, Evaluate(bt.EndExpression, item, d)) <= 0;
                }
                case FunctionOperator f: return Function(f.OperatorType, f.Operands.Select(o => Evaluate(o, item, d)).ToArray());
                default: throw new NotSupportedException(op.GetType().Name);
            }
        }

        private static object Binary(BinaryOperatorType type, object left, object right) {
            switch (type) {
                case BinaryOperatorType.Equal: return Compare(left, right) == 0;
                case BinaryOperatorType.NotEqual: return Compare(left, right) != 0;
                case BinaryOperatorType.Greater: return Compare(left, right) > 0;
                case BinaryOperatorType.Less: return Compare(left, right) < 0;
                case BinaryOperatorType.GreaterOrEqual: return Compare(left, right) >= 0;
                case BinaryOperatorType.LessOrEqual: return Compare(left, right) <= 0;
                case BinaryOperatorType.Plus when left is string || right is string: return string.Concat(left, right);
            }
            double l = Convert.ToDouble(left, CultureInfo.InvariantCulture), r = Convert.ToDouble(right, CultureInfo.InvariantCulture);
            switch (type) {
                case BinaryOperatorType.Plus: return l + r;
                case BinaryOperatorType.Minus: return l - r;
                case BinaryOperatorType.Multiply: return l * r;
                case BinaryOperatorType.Divide: return l / r;
                case BinaryOperatorType.Modulo: return l % r;
                // BitwiseAnd, BitwiseOr and BitwiseXor end here and throw NotSupportedException in
                // this stub, while DevExpress evaluates them on integer operands.
                default: throw new NotSupportedException(type.ToString());
            }
        }

        private static int Compare(object left, object right) {
            if (left is null || right is null) return left is null && right is null ? 0 : (left is null ? -1 : 1);
            if (left is string || right is string) return string.CompareOrdinal(Convert.ToString(left, CultureInfo.InvariantCulture), Convert.ToString(right, CultureInfo.InvariantCulture));
            if (left is IConvertible && right is IConvertible && !(left is bool) && !(right is bool))
                return Convert.ToDouble(left, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(right, CultureInfo.InvariantCulture));
            return Comparer.Default.Compare(left, right);
        }

        private static object Function(FunctionOperatorType type, object[] args) {
            string Text(int i) => Convert.ToString(args[i], CultureInfo.InvariantCulture) ?? string.Empty;
            switch (type) {
                case FunctionOperatorType.Contains: return Text(0).Contains(Text(1));
                case FunctionOperatorType.StartsWith: return Text(0).StartsWith(Text(1), StringComparison.Ordinal);
                case FunctionOperatorType.EndsWith: return Text(0).EndsWith(Text(1), StringComparison.Ordinal);
                case FunctionOperatorType.IsNullOrEmpty: return string.IsNullOrEmpty(Text(0));
                case FunctionOperatorType.IsNull: return args.Length == 1 ? args[0] is null : args[0] ?? args[1];
                case FunctionOperatorType.Len: return Text(0).Length;
                case FunctionOperatorType.Upper: return Text(0).ToUpperInvariant();
                case FunctionOperatorType.Lower: return Text(0).ToLowerInvariant();
                case FunctionOperatorType.Trim: return Text(0).Trim();
                case FunctionOperatorType.Concat: return string.Concat(args);
                case FunctionOperatorType.Substring:
                    return args.Length > 2 ? Text(0).Substring(Convert.ToInt32(args[1]), Convert.ToInt32(args[2])) : Text(0).Substring(Convert.ToInt32(args[1]));
                case FunctionOperatorType.Iif: return Equals(args[0], true) ? args[1] : args[2];
                // Any function not listed above throws NotSupportedException in this stub,
                // including the custom Like function that CriteriaParser builds, while DevExpress
                // evaluates Like and its other built-in functions, such as Abs or the date
                // functions.
                default: throw new NotSupportedException(type.ToString());
            }
        }
    }
}
