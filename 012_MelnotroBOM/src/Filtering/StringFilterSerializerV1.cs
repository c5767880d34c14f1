/*
 * Reads and writes the first-version filter text: a DxCriteriaV1 tree written as binary with
 * UTF-16 strings, then spelled out as two uppercase hex digits per byte. Reading walks the tree
 * into evaluator expressions: lists become Group calls, null equality becomes IsNull, and
 * negations become Not. Writing walks an expression back into criteria items, reusing the root
 * list for a plain top-level AND group. The id–name pairs translate property names both ways, and
 * anything without a first-version form throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Melnotro.BOM.ExpressionEvaluator;

namespace Melnotro.BOM.Filtering
{
    /// <summary>
    /// The first-version filter text: the binary criteria tree of <see cref="DxCriteriaV1"/> as
    /// hexadecimal digits. Its items name parameters by id; the optional (id, name) pairs map ids to
    /// parameter names when read and names to ids when written (an unmapped id is the name itself).
    /// A list becomes Group(AND|OR, ...), a negated item or list is wrapped in Not; conditions the
    /// current filter functions cannot express are refused.
    /// </summary>
    internal sealed class StringFilterSerializerV1 : AbstractExpressionSerializer<string>
    {
        private readonly AbstractExpressionEvaluator evaluator;
        /// <summary>
        /// Each pair is (id, name); an empty list means ids and names are the same text.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> propertyIdNameCollection;

        public StringFilterSerializerV1(AbstractExpressionEvaluator evaluator, List<KeyValuePair<string, string>> propertyIdNameCollection)
        {
            this.evaluator = evaluator;
            this.propertyIdNameCollection = propertyIdNameCollection ?? new List<KeyValuePair<string, string>>();
        }

        public override AbstractExpression Deserialize(string expression)
        {
            // Two characters make one byte, so for "0A1F" the bytes are 0x0A and 0x1F. An odd
            // final character is dropped, and a non-hex pair throws FormatException.
            var bytes = new byte[expression.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(expression.Substring(i * 2, 2), 16);
            }
            // Must use the same encoding as the writer in Serialize, or the strings in the tree do
            // not round-trip.
            using var reader = new BinaryReader(new MemoryStream(bytes), Encoding.Unicode);
            return GetExpression(DxCriteriaV1.Read(reader).Root);
        }

        public override string Serialize(AbstractExpression expression)
        {
            var root = new DxCriteriaItemList();
            // GetItem returns the root itself only for a top-level AND group; anything else comes
            // back as its own item.
            var item = GetItem(expression, root);
            if (item != root)
            {
                // A single condition is written as the one item of the root list.
                root.Items.Add(item);
            }
            var stream = new MemoryStream();
            // The writer is disposed before ToArray so that everything written has been flushed;
            // ToArray still works on the closed stream.
            using (var writer = new BinaryWriter(stream, Encoding.Unicode))
            {
                new DxCriteriaV1(root).Write(writer);
            }
            // Each byte becomes two uppercase digits, so the text is twice the byte count long and
            // reads back through Deserialize.
            return string.Concat(stream.ToArray().Select(b => b.ToString("X2")));
        }

        private AbstractExpression GetExpression(DxCustomCriteriaItem item)
        {
            AbstractExpression expression;
            if (item is DxCriteriaItemList list)
            {
                var operands = list.Items.Select(GetExpression).ToList();
                bool or = list.BoolOperator == DxBoolOperator.Or || list.BoolOperator == DxBoolOperator.NotOr;
                // A list with one item yields that item alone, not a one-operand Group.
                expression = operands.Count == 1
                    ? operands[0]
                    : evaluator.FindFunction("Group").GetExpression(new[] { evaluator.GetConstantExpression(or ? "OR" : "AND") }.Concat(operands));
                // NotAnd and NotOr add a Not around the group, and IsNot below adds another, so a
                // NotAnd list that also has IsNot ends up double negated.
                if (list.BoolOperator == DxBoolOperator.NotAnd || list.BoolOperator == DxBoolOperator.NotOr)
                {
                    expression = Not(expression);
                }
            }
            else
            {
                expression = GetExpression((DxCriteriaItem)item);
            }
            return item.IsNot ? Not(expression) : expression;
        }

        private AbstractExpression GetExpression(DxCriteriaItem item)
        {
            var property = evaluator.GetPropertyExpression(IdToName(item.Id));
            // A null value with Equal or NotEqual becomes IsNull or Not(IsNull); with any other
            // operator the null becomes a constant.
            if (item.Value == null && (item.Operator == DxOperatorType.Equal || item.Operator == DxOperatorType.NotEqual))
            {
                var isNull = evaluator.FindFunction("IsNull").GetExpression(property);
                return item.Operator == DxOperatorType.Equal ? isNull : Not(isNull);
            }
            var value = evaluator.GetConstantExpression(item.Value);
            switch (item.Operator)
            {
                case DxOperatorType.Equal: return Binary("=", property, value);
                case DxOperatorType.NotEqual: return Binary("!=", property, value);
                case DxOperatorType.Less: return Binary("<", property, value);
                case DxOperatorType.LessEqual: return Binary("<=", property, value);
                case DxOperatorType.Greater: return Binary(">", property, value);
                case DxOperatorType.GreaterEqual: return Binary(">=", property, value);
                case DxOperatorType.Like: return Call("Like", property, value);
                case DxOperatorType.NotLike: return Not(Call("Like", property, value));
                case DxOperatorType.Contains: return Call("Contains", property, value);
                case DxOperatorType.NotContains: return Not(Call("Contains", property, value));
                // BeginsWith maps to the StartsWith function, so Serialize maps StartsWith back to
                // BeginsWith.
                case DxOperatorType.BeginsWith: return Call("StartsWith", property, value);
                case DxOperatorType.EndsWith: return Call("EndsWith", property, value);
                default:
                    // Operator types that have no case here cannot be read, and the whole
                    // Deserialize call fails.
                    throw new NotSupportedException($"Filter condition {item.Operator} is not supported.");
            }
        }

        private DxCustomCriteriaItem GetItem(AbstractExpression expression, DxCriteriaItemList root)
        {
            switch (expression)
            {
                // A Not operator has no left operand. Its operand gets a fresh list so the root
                // cannot be reused, and IsNot is toggled, so Not(Not(x)) writes x with IsNot
                // false.
                case OperatorExpression { LeftOperand: null } not when string.Equals(not.Operator.Name, "Not", StringComparison.OrdinalIgnoreCase):
                    var negated = GetItem(not.RightOperand, new DxCriteriaItemList());
                    negated.IsNot = !negated.IsNot;
                    return negated;
                // Only a property on the left and a constant on the right fits; a constant on the
                // left falls through to the default error.
                case OperatorExpression { LeftOperand: PropertyExpression property, RightOperand: ConstantExpression constant } comparison:
                    return new DxCriteriaItem(Display(constant.Value), NameToId(property.Name), ToOperatorType(comparison.Operator.Name), constant.Value);
                case FunctionExpression function when string.Equals(function.Function.Name, "Group", StringComparison.OrdinalIgnoreCase):
                    // The first parameter must be a constant; any other expression throws
                    // InvalidCastException, and any text but "OR" means AND.
                    bool or = string.Equals(((ConstantExpression)function.Parameters[0]).Value?.ToString(), "OR", StringComparison.OrdinalIgnoreCase);
                    // For example, a top-level Group(AND, a, b) fills the root itself, while
                    // Group(OR, a, b) gets a new list that Serialize then adds as the root's only
                    // item.
                    var list = root.Items.Count == 0 && root.BoolOperator == DxBoolOperator.And && !or ? root : new DxCriteriaItemList(or ? DxBoolOperator.Or : DxBoolOperator.And);
                    list.BoolOperator = or ? DxBoolOperator.Or : DxBoolOperator.And;
                    foreach (var operand in function.Parameters.Skip(1))
                    {
                        list.Items.Add(GetItem(operand, new DxCriteriaItemList()));
                    }
                    return list;
                case FunctionExpression { Parameters.Count: 1 } isNull when isNull.Parameters[0] is PropertyExpression property
                                                                           && string.Equals(isNull.Function.Name, "IsNull", StringComparison.OrdinalIgnoreCase):
                    return new DxCriteriaItem(string.Empty, NameToId(property.Name), DxOperatorType.Equal, null);
                // Covers two-argument calls such as Like and Contains; their names go through
                // ToOperatorType, so an unknown function throws there.
                case FunctionExpression { Parameters.Count: 2 } function when function.Parameters[0] is PropertyExpression property
                                                                           && function.Parameters[1] is ConstantExpression constant:
                    return new DxCriteriaItem(Display(constant.Value), NameToId(property.Name), ToOperatorType(function.Function.Name), constant.Value);
                default:
                    throw new NotSupportedException("The filter cannot be written in the first-version form.");
            }
        }

        private static DxOperatorType ToOperatorType(string name)
        {
            // Comparing the upper-case name lets "like" and "Like" both match.
            switch (name.ToUpperInvariant())
            {
                case "=": return DxOperatorType.Equal;
                case "!=": return DxOperatorType.NotEqual;
                case "<": return DxOperatorType.Less;
                case "<=": return DxOperatorType.LessEqual;
                case ">": return DxOperatorType.Greater;
                case ">=": return DxOperatorType.GreaterEqual;
                case "LIKE": return DxOperatorType.Like;
                case "CONTAINS": return DxOperatorType.Contains;
                case "STARTSWITH": return DxOperatorType.BeginsWith;
                case "ENDSWITH": return DxOperatorType.EndsWith;
                default:
                    throw new NotSupportedException($"Filter condition {name} has no first-version form.");
            }
        }

        private AbstractExpression Not(AbstractExpression expression) => evaluator.FindOperator("Not").GetExpression(expression);

        private AbstractExpression Binary(string name, AbstractExpression left, AbstractExpression right) =>
            evaluator.FindOperator(name).GetExpression(left, right);

        /// <summary>
        /// The function is looked up by name and parameter count, so it needs a form that takes
        /// exactly these arguments.
        /// </summary>
        private AbstractExpression Call(string name, params AbstractExpression[] parameters) =>
            evaluator.FindFunction(name, parameters.Length).GetExpression(parameters);

        /// <summary>
        /// Uses the invariant culture, so 1.5 is always written as "1.5" whatever the user's
        /// locale.
        /// </summary>
        private static string Display(object value) => Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty;

        private string IdToName(string id) =>
            propertyIdNameCollection.FirstOrDefault(p => string.Equals(p.Key, id, StringComparison.OrdinalIgnoreCase)).Value ?? id;

        private string NameToId(string name) =>
            propertyIdNameCollection.FirstOrDefault(p => string.Equals(p.Value, name, StringComparison.OrdinalIgnoreCase)).Key ?? name;
    }
}
