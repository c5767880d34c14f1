/*
 * Translates between the evaluator's AbstractExpression trees and DevExpress CriteriaOperator
 * trees, in both directions, by recursive dispatch on node type. Serialize walks operator,
 * function, property and constant nodes and builds matching criteria nodes. Deserialize walks
 * criteria nodes and rebuilds expressions through the shared evaluator's FindOperator and
 * FindFunction lookups. Names are mapped through paired static dictionaries. Group, IsNull,
 * Between, In and Like have no dictionary entry and are handled as special cases on both sides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.ExpressionEvaluator;
using DevExpress.Data.Filtering;

namespace Melnotro.BOM.Common.UI.Utils
{
    public sealed class FilterCriteriaExpressionSerializer : AbstractExpressionSerializer<CriteriaOperator>
    {
        /// <summary>
        /// Used only in the criteria-to-expression direction, to look up operators and functions
        /// and to create property and constant nodes.
        /// </summary>
        private AbstractExpressionEvaluator Evaluator { get; }

        public FilterCriteriaExpressionSerializer(AbstractExpressionEvaluator evaluator)
        {
            Evaluator = evaluator;
        }

        public override CriteriaOperator Serialize(AbstractExpression expression)
        {
            return GetOperator(expression);
        }

        public override AbstractExpression Deserialize(CriteriaOperator expression)
        {
            return GetExpression(expression);
        }

        #region AbstractExpression => CriteriaOperator

        /// <summary>
        /// Picks the overload by the node's runtime type. Any other expression kind throws
        /// BomException naming the type.
        /// </summary>
        private CriteriaOperator GetOperator(AbstractExpression expression)
        {
            switch (expression)
            {
                case OperatorExpression operatorExpression:
                    return GetOperator(operatorExpression);
                case FunctionExpression functionExpression:
                    return GetOperator(functionExpression);
                case PropertyExpression propertyExpression:
                    return GetOperator(propertyExpression);
                case ConstantExpression constantExpression:
                    return GetOperator(constantExpression);
                default:
                    throw new BomException($"Unknown expression found: {expression.GetType()}");
            }
        }

        /// <summary>
        /// A null left operand marks a unary operator, and only Not is mapped. Otherwise the
        /// operator is a binary comparison; for example "=" with operands a and b becomes
        /// BinaryOperator(a, b, Equal). Operator names are matched ignoring case.
        /// </summary>
        private CriteriaOperator GetOperator(OperatorExpression operatorExpression)
        {
            return operatorExpression.LeftOperand == null
                ? new UnaryOperator(
                    StringToUnaryOperatorType[operatorExpression.Operator.Name],
                    GetOperator(operatorExpression.RightOperand)
                )
                : new BinaryOperator(
                    GetOperator(operatorExpression.LeftOperand),
                    GetOperator(operatorExpression.RightOperand),
                    StringToBinaryOperatorType[operatorExpression.Operator.Name]
                );
        }

        private CriteriaOperator GetOperator(FunctionExpression functionExpression)
        {
            // Special forms are recognised by the upper-cased name, so "between" and "Between" are
            // treated alike.
            switch (functionExpression.Function.Name.ToUpperInvariant())
            {
                case "GROUP":
                    // The first parameter must be a constant naming the combinator. Its text is
                    // looked up ignoring case, so only AND and OR are accepted. The remaining
                    // parameters become the operands; for example Group("OR", a, b) becomes a OR
                    // b.
                    string groupOperatorTypeName = ((ConstantExpression)functionExpression.Parameters[0]).Value.ToString();
                    IEnumerable<CriteriaOperator> operands = functionExpression.Parameters.Skip(1).Select(GetOperator);

                    return new GroupOperator(StringToGroupOperatorType[groupOperatorTypeName], operands);

                // The evaluator's IsNull function maps onto DevExpress's IsNull unary operator
                // type rather than onto a function operator.
                case "ISNULL":
                    return new UnaryOperator(
                        UnaryOperatorType.IsNull,
                        GetOperator(functionExpression.Parameters[0])
                    );

                case "BETWEEN":
                    // Parameters 0, 1 and 2 are the tested value, the lower bound and the upper
                    // bound, in that order.
                    var testExpression = GetOperator(functionExpression.Parameters[0]);
                    var beginExpression = GetOperator(functionExpression.Parameters[1]);
                    var endExpression = GetOperator(functionExpression.Parameters[2]);

                    return new BetweenOperator(testExpression, beginExpression, endExpression);

                case "IN":
                    // Parameter 0 is the tested value. Every later parameter is one candidate in
                    // the list, so In(x, 1, 2) becomes x In (1, 2).
                    IEnumerable<CriteriaOperator> inOperands = functionExpression.Parameters.Skip(1).Select(GetOperator);
                    return new InOperator(GetOperator(functionExpression.Parameters[0]), inOperands);

                case "LIKE":
                    // Like has no mapped FunctionOperatorType here. It is emitted as a Custom
                    // function whose first operand is the constant "Like", followed by the two
                    // translated parameters. The Like check in GetExpression(FunctionOperator)
                    // looks for exactly this shape on the way back.
                    return new FunctionOperator(
                        FunctionOperatorType.Custom,
                        new CriteriaOperator[]
                        {
                            new ConstantValue("Like"),
                            GetOperator(functionExpression.Parameters[0]),
                            GetOperator(functionExpression.Parameters[1])
                        }
                    );

                default:
                    // Any other function must be one of the four names in
                    // StringToFunctionOperatorType, matched ignoring case. Otherwise the
                    // dictionary lookup throws KeyNotFoundException.
                    var funcOperands = functionExpression.Parameters.Select(GetOperator);
                    return new FunctionOperator(
                        StringToFunctionOperatorType[functionExpression.Function.Name],
                        funcOperands
                    );
            }
        }

        private CriteriaOperator GetOperator(PropertyExpression propertyExpression)
        {
            // Only the property name carries over; no evaluator lookup happens in this direction.
            return new OperandProperty(propertyExpression.Name);
        }

        private CriteriaOperator GetOperator(ConstantExpression constantExpression)
        {
            return new OperandValue(constantExpression.Value);
        }

        #endregion //AbstractExpression => CriteriaOperator

        #region CriteriaOperator => AbstractExpression

        /// <summary>
        /// ConstantValue nodes, including the Like marker when reached outside the Like shape, fall
        /// into the OperandValue case because ConstantValue derives from OperandValue. Any unlisted
        /// criteria type throws BomException.
        /// </summary>
        private AbstractExpression GetExpression(CriteriaOperator oper)
        {
            switch (oper)
            {
                case GroupOperator groupOperator:
                    return GetExpression(groupOperator);
                case UnaryOperator unaryOperator:
                    return GetExpression(unaryOperator);
                case BinaryOperator binaryOperator:
                    return GetExpression(binaryOperator);
                case FunctionOperator functionOperator:
                    return GetExpression(functionOperator);
                case BetweenOperator betweenOperator:
                    return GetExpression(betweenOperator);
                case InOperator inOperator:
                    return GetExpression(inOperator);
                case OperandProperty operandProperty:
                    return GetExpression(operandProperty);
                case OperandValue operandValue:
                    return GetExpression(operandValue);
                default:
                    throw new BomException($"Unknown operator found: {oper.GetType()}");
            }
        }

        private AbstractExpression GetExpression(GroupOperator groupOperator)
        {
            // Inverse of the GROUP case: the combinator name becomes a leading constant argument,
            // followed by each translated operand.
            var groupFunction = Evaluator.FindFunction("Group");

            var funcArgs = new List<AbstractExpression> { Evaluator.GetConstantExpression(GroupOperatorTypeToString[groupOperator.OperatorType]) };
            funcArgs.AddRange(groupOperator.Operands.Select(GetExpression));

            return groupFunction.GetExpression(funcArgs);
        }

        private AbstractExpression GetExpression(UnaryOperator unaryOperator)
        {
            var operand = GetExpression(unaryOperator.Operand);

            // IsNull is a unary operator type in DevExpress but a function in the evaluator, so it
            // goes through FindFunction. Every other unary type must be in
            // UnaryOperatorTypeToString, which maps only Not.
            if (unaryOperator.OperatorType == UnaryOperatorType.IsNull)
            {
                return Evaluator.FindFunction("IsNull").GetExpression(operand);
            }

            return Evaluator.FindOperator(UnaryOperatorTypeToString[unaryOperator.OperatorType]).GetExpression(operand);
        }

        private AbstractExpression GetExpression(BinaryOperator binaryOperator)
        {
            // Only the six comparison types are mapped. Any other BinaryOperatorType throws at the
            // dictionary lookup before its operands are translated.
            return Evaluator.FindOperator(BinaryOperatorTypeToString[binaryOperator.OperatorType])
                .GetExpression(
                    GetExpression(binaryOperator.LeftOperand),
                    GetExpression(binaryOperator.RightOperand)
                );
        }

        private AbstractExpression GetExpression(FunctionOperator functionOperator)
        {
            // Recognises the Like shape built during serialization: a Custom type, exactly three
            // operands, and a first operand that is a constant string equal to "Like", ignoring
            // case.
            if (functionOperator.OperatorType == FunctionOperatorType.Custom
                && functionOperator.Operands.Count == 3
                && functionOperator.Operands[0] is ConstantValue constantValue
                && constantValue.Value is string likeName
                && string.Equals(likeName, "Like", StringComparison.OrdinalIgnoreCase))
            {
                // Arity 2 counts only the tested value and the pattern, not the marker constant.
                return Evaluator.FindFunction("Like", 2).GetExpression(
                    GetExpression(functionOperator.Operands[1]),
                    GetExpression(functionOperator.Operands[2])
                );
            }

            // The function is found by its mapped name and the number of translated operands; for
            // example Contains(a, b) is looked up as Contains with 2.
            var operands = functionOperator.Operands.Select(GetExpression).ToArray();
            return Evaluator.FindFunction(FunctionOperatorTypeToString[functionOperator.OperatorType], operands.Length).GetExpression(operands);
        }

        private AbstractExpression GetExpression(BetweenOperator betweenOperator)
        {
            // Operands are passed in test, begin, end order, matching the BETWEEN case's parameter
            // positions.
            return Evaluator.FindFunction("Between").GetExpression(
                GetExpression(betweenOperator.TestExpression),
                GetExpression(betweenOperator.BeginExpression),
                GetExpression(betweenOperator.EndExpression)
            );
        }

        private AbstractExpression GetExpression(InOperator inOperator)
        {
            var inFunction = Evaluator.FindFunction("In");

            // The tested value comes first, mirroring Parameters[0] in the IN case, and the
            // candidates follow in their original order.
            var funcArgs = new List<AbstractExpression> { GetExpression(inOperator.LeftOperand) };
            funcArgs.AddRange(inOperator.Operands.Select(GetExpression));

            return inFunction.GetExpression(funcArgs);
        }

        private AbstractExpression GetExpression(OperandProperty operandProperty)
        {
            return Evaluator.GetPropertyExpression(operandProperty.PropertyName);
        }

        private AbstractExpression GetExpression(OperandValue operandValue)
        {
            return Evaluator.GetConstantExpression(operandValue.Value);
        }

        #endregion //CriteriaOperator => AbstractExpression

        #region mapping dictionaries

        /// <summary>
        /// The string-keyed maps ignore case, so "not" and "NOT" both resolve. The reverse maps
        /// always produce the spelling shown.
        /// </summary>
        private static readonly Dictionary<string, UnaryOperatorType> StringToUnaryOperatorType = new Dictionary<string, UnaryOperatorType>(StringComparer.OrdinalIgnoreCase)
        {
            ["Not"] = UnaryOperatorType.Not
        };

        private static readonly Dictionary<UnaryOperatorType, string> UnaryOperatorTypeToString = new Dictionary<UnaryOperatorType, string>
        {
            [UnaryOperatorType.Not] = "Not"
        };

        /// <summary>
        /// Each direction has exactly the same six comparison operators. A spelling not listed
        /// here, such as "&lt;&gt;", is not found.
        /// </summary>
        private static readonly Dictionary<string, BinaryOperatorType> StringToBinaryOperatorType = new Dictionary<string, BinaryOperatorType>(StringComparer.OrdinalIgnoreCase)
        {
            ["="] = BinaryOperatorType.Equal,
            ["!="] = BinaryOperatorType.NotEqual,
            [">"] = BinaryOperatorType.Greater,
            [">="] = BinaryOperatorType.GreaterOrEqual,
            ["<"] = BinaryOperatorType.Less,
            ["<="] = BinaryOperatorType.LessOrEqual
        };

        private static readonly Dictionary<BinaryOperatorType, string> BinaryOperatorTypeToString = new Dictionary<BinaryOperatorType, string>
        {
            [BinaryOperatorType.Equal] = "=",
            [BinaryOperatorType.NotEqual] = "!=",
            [BinaryOperatorType.Greater] = ">",
            [BinaryOperatorType.GreaterOrEqual] = ">=",
            [BinaryOperatorType.Less] = "<",
            [BinaryOperatorType.LessOrEqual] = "<="
        };

        /// <summary>
        /// Only the two logical combinators are supported. Group names arrive from the first
        /// constant parameter of a GROUP call.
        /// </summary>
        private static readonly Dictionary<string, GroupOperatorType> StringToGroupOperatorType = new Dictionary<string, GroupOperatorType>(StringComparer.OrdinalIgnoreCase)
        {
            ["AND"] = GroupOperatorType.And,
            ["OR"] = GroupOperatorType.Or
        };

        private static readonly Dictionary<GroupOperatorType, string> GroupOperatorTypeToString = new Dictionary<GroupOperatorType, string>
        {
            [GroupOperatorType.And] = "AND",
            [GroupOperatorType.Or] = "OR"
        };

        /// <summary>
        /// The only four ordinary functions that convert by name. Every other function name needs a
        /// special case above or it throws.
        /// </summary>
        private static readonly Dictionary<string, FunctionOperatorType> StringToFunctionOperatorType = new Dictionary<string, FunctionOperatorType>(StringComparer.OrdinalIgnoreCase)
        {
            ["IsNullOrEmpty"] = FunctionOperatorType.IsNullOrEmpty,
            ["Contains"] = FunctionOperatorType.Contains,
            ["StartsWith"] = FunctionOperatorType.StartsWith,
            ["EndsWith"] = FunctionOperatorType.EndsWith
        };

        private static readonly Dictionary<FunctionOperatorType, string> FunctionOperatorTypeToString = new Dictionary<FunctionOperatorType, string>
        {
            [FunctionOperatorType.IsNullOrEmpty] = "IsNullOrEmpty",
            [FunctionOperatorType.Contains] = "Contains",
            [FunctionOperatorType.StartsWith] = "StartsWith",
            [FunctionOperatorType.EndsWith] = "EndsWith"
        };

        #endregion //mapping dictionaries
    }
}
