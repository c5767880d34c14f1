/*
 * Compiles filter expressions into LINQ expression trees that test a context object and yield a
 * bool. The constructor registers comparison operators, a Not operator, and string, range, set and
 * grouping functions with the base evaluator. Each of these builds its node in CompileExpression
 * from operand expressions that are already compiled. Property references become
 * FilterPropertyExpression nodes, whose values come from GetPropertyValue, so a derived class only
 * decides how a name is looked up in the context. Evaluate runs an expression through the base
 * evaluator and casts the outcome to bool.
 */
using System;
using System.Linq.Expressions;
using Melnotro.BOM.ExpressionEvaluator;

namespace Melnotro.BOM.Filtering
{
    /// <summary>
    /// Fixes the operator and function set for filters and leaves only the property lookup to
    /// derived classes.
    /// </summary>
    public abstract class AbstractFilterEvaluator : AbstractExpressionEvaluator
    {
        /// <summary>
        /// Property node that hands each value lookup back to the owning evaluator, so the lookup
        /// rule lives in one overridable method and not in the node.
        /// </summary>
        private sealed class FilterPropertyExpression : PropertyExpression
        {
            /// <summary>
            /// The owning evaluator, which GetPropertyExpression passes in as itself.
            /// </summary>
            private readonly AbstractFilterEvaluator evaluator;
            public FilterPropertyExpression(AbstractFilterEvaluator evaluator, string name)
                : base(name)
            {
                this.evaluator = evaluator;
            }

            /// <summary>
            /// Receives the property name and the context given to the evaluation, and returns
            /// whatever GetPropertyValue returns, null included.
            /// </summary>
            protected override object GetValue(string name, object context)
            {
                return evaluator.GetPropertyValue(name, context);
            }
        }

        /// <summary>
        /// Unary logical negation: the single operand arrives as rightExpr, and leftExpr is
        /// ignored.
        /// </summary>
        private class NotOperator : Operator
        {
            public NotOperator() : base("Not", new OperatorAritySet(OperatorArity.Unary), 1)
            {
            }

            public override Expression CompileExpression(Expression leftExpr, Expression rightExpr,
                ParameterExpression context)
            {
                // The operand goes through EnsureType<bool> first, because Expression.Not on an
                // integer builds a bitwise complement and on most other types throws.
                return Expression.Not(rightExpr.EnsureType<bool>());
            }
        }

        private class EqualOperator : Operator
        {
            public EqualOperator() : base("=", new OperatorAritySet(OperatorArity.Binary), 2)
            {
            }

            public override Expression CompileExpression(Expression leftExpr, Expression rightExpr,
                ParameterExpression context)
            {
                // Expression.Equal needs both sides to have the same type, so only the left side
                // is converted, to the right side's type. For example, with a property on the left
                // and the constant 5 on the right, the property value is converted to the
                // constant's type.
                return Expression.Equal(leftExpr.EnsureType(rightExpr.Type), rightExpr);
            }
        }

        private class NotEqualOperator : Operator
        {
            public NotEqualOperator() : base("!=", new OperatorAritySet(OperatorArity.Binary), 2)
            {
            }

            public override Expression CompileExpression(Expression leftExpr, Expression rightExpr,
                ParameterExpression context)
            {
                // Aligns the operand types the same way as equality, then tests for inequality.
                return Expression.NotEqual(leftExpr.EnsureType(rightExpr.Type), rightExpr);
            }
        }

        private class GreaterOperator : Operator
        {
            public GreaterOperator() : base(">", new OperatorAritySet(OperatorArity.Binary), 2)
            {
            }

            public override Expression CompileExpression(Expression leftExpr, Expression rightExpr,
                ParameterExpression context)
            {
                // Both operands are converted to the type that ToNumericType gives for the right
                // operand's type, so the comparison is built on one shared type. The >=, < and <=
                // operators below follow the same pattern.
                Type type = rightExpr.Type.ToNumericType();
                return Expression.GreaterThan(leftExpr.EnsureType(type), rightExpr.EnsureType(type));
            }
        }

        private class GreaterEqualOperator : Operator
        {
            public GreaterEqualOperator() : base(">=", new OperatorAritySet(OperatorArity.Binary), 2)
            {
            }

            public override Expression CompileExpression(Expression leftExpr, Expression rightExpr,
                ParameterExpression context)
            {
                Type type = rightExpr.Type.ToNumericType();
                return Expression.GreaterThanOrEqual(leftExpr.EnsureType(type), rightExpr.EnsureType(type));
            }
        }

        private class LessOperator : Operator
        {
            public LessOperator() : base("<", new OperatorAritySet(OperatorArity.Binary), 2)
            {
            }
            public override Expression CompileExpression(Expression leftExpr, Expression rightExpr,
                ParameterExpression context)
            {
                Type type = rightExpr.Type.ToNumericType();
                return Expression.LessThan(leftExpr.EnsureType(type), rightExpr.EnsureType(type));
            }
        }

        private class LessEqualOperator : Operator
        {
            public LessEqualOperator() : base("<=", new OperatorAritySet(OperatorArity.Binary), 2)
            {
            }
            public override Expression CompileExpression(Expression leftExpr, Expression rightExpr,
                ParameterExpression context)
            {
                Type type = rightExpr.Type.ToNumericType();
                return Expression.LessThanOrEqual(leftExpr.EnsureType(type), rightExpr.EnsureType(type));
            }
        }

        /// <summary>
        /// Joins boolean arguments with one logical operator: the first argument names the operator
        /// and the rest are the operands.
        /// </summary>
        private class GroupFunction : Function
        {
            public GroupFunction()
                : base("Group")
            {
            }

            public override Expression CompileExpression(Expression[] paramExpr,
                ParameterExpression context)
            {
                // Three is the minimum: the operator name plus two operands for one binary join.
                if (paramExpr.Length < 3)
                {
                    throw new Exception("Group function must have three parameters at least.");
                }
                // The first argument must be a LINQ constant node, or the cast throws. "AND" in
                // any letter case selects short-circuit AndAlso, and any other text selects
                // OrElse.
                ExpressionType boolOper = string.Equals(((System.Linq.Expressions.ConstantExpression)paramExpr[0]).Value.ToString(),
                    "AND", StringComparison.OrdinalIgnoreCase)
                    ? ExpressionType.AndAlso
                    : ExpressionType.OrElse;
                Expression resultExpr = paramExpr[1];
                // Folds from the left: Group("and", a, b, c) builds ((a AndAlso b) AndAlso c).
                for (int i = 2; i < paramExpr.Length; i++)
                {
                    resultExpr = Expression.MakeBinary(boolOper, resultExpr, paramExpr[i]);
                }

                return resultExpr;
            }
        }

        private class IsNullOrEmptyFunction : Function
        {
            public IsNullOrEmptyFunction()
                : base("IsNullOrEmpty", 1)
            {
            }

            public override Expression CompileExpression(Expression[] paramExpr,
                ParameterExpression context)
            {
                // Converts the argument to string and calls the static string.IsNullOrEmpty on it.
                return Expression.Call(typeof(string).GetMethod("IsNullOrEmpty")!, paramExpr[0].EnsureType<string>());;
            }
        }

        private class IsNullFunction : Function
        {
            public IsNullFunction()
                : base("IsNull", 1)
            {
            }

            public override Expression CompileExpression(Expression[] paramExpr,
                ParameterExpression context)
            {
                // Compares the argument with a null constant typed as object.
                return Expression.Equal(paramExpr[0], Expression.Constant(null, typeof(object)));
            }
        }

        private class ContainsFunction : Function
        {
            public ContainsFunction()
                : base("Contains", 2)
            {
            }

            public override Expression CompileExpression(Expression[] paramExpr,
                ParameterExpression context)
            {
                // Contains(text, part) calls the ordinal, case-sensitive string.Contains(string)
                // on the first argument, with both arguments converted to string.
                var method = typeof(string).GetMethod("Contains", new[] { typeof(string) })!;
                return Expression.Call(paramExpr[0].EnsureType<string>(), method,
                    new [] { paramExpr[1].EnsureType<string>() });
            }
        }

        private class LikeFunction : Function
        {
            public LikeFunction()
                : base("Like", 2)
            {
            }

            public override Expression CompileExpression(Expression[] paramExpr,
                ParameterExpression context)
            {
                var replaceMethod = typeof(string).GetMethod("Replace", new[] { typeof(string), typeof(string) })!;
                // SQL-style % is rewritten to .*, so it matches any text, and the pattern is
                // anchored at both ends before it is used as a regular expression.
                var replaceCharExpr = Expression.Call(paramExpr[1].EnsureType<string>(), replaceMethod,
                    Expression.Constant("%"), Expression.Constant(".*"));
                // Example: Like(Name, "AB%") builds the pattern "^AB.*$", which matches "ABC" and
                // "AB" but not "XABC".
                var concatMethod = typeof(string).GetMethod("Concat",
                    new[] { typeof(string), typeof(string), typeof(string) })!;
                var anchoredExpr = Expression.Call(concatMethod, Expression.Constant("^"), replaceCharExpr,
                    Expression.Constant("$"));
                var isMatchMethod =
                    typeof(System.Text.RegularExpressions.Regex).GetMethod("IsMatch",
                        new[] { typeof(string), typeof(string) })!;
                // The first argument, converted to string, is the input text, and the anchored
                // pattern is passed as the regular expression to the static Regex.IsMatch.
                return Expression.Call(isMatchMethod, paramExpr[0].EnsureType<string>(), anchoredExpr);
            }
        }

        private class StartsWithFunction : Function
        {
            public StartsWithFunction()
                : base("StartsWith", 2)
            {
            }

            public override Expression CompileExpression(Expression[] paramExpr,
                ParameterExpression context)
            {
                // StartsWith(text, prefix) calls string.StartsWith(string) on the first argument,
                // with both arguments converted to string.
                var method = typeof(string).GetMethod("StartsWith", new[] { typeof(string) })!;
                return Expression.Call(paramExpr[0].EnsureType<string>(), method,
                    new [] { paramExpr[1].EnsureType<string>() });
            }
        }

        private class EndsWithFunction : Function
        {
            public EndsWithFunction()
                : base("EndsWith", 2)
            {
            }

            public override Expression CompileExpression(Expression[] paramExpr,
                ParameterExpression context)
            {
                var method = typeof(string).GetMethod("EndsWith", new[] { typeof(string) })!;
                return Expression.Call(paramExpr[0].EnsureType<string>(), method,
                    new [] { paramExpr[1].EnsureType<string>() });
            }
        }

        /// <summary>
        /// Between(value, low, high) is inclusive at both ends.
        /// </summary>
        private class BetweenFunction : Function
        {
            public BetweenFunction()
                : base("Between", 3)
            {
            }

            public override Expression CompileExpression(Expression[] paramExpr,
                ParameterExpression context)
            {
                Expression valueExpr = paramExpr[0];
                Expression lowerExpr = paramExpr[1];
                Expression upperExpr = paramExpr[2];
                // The value is converted separately to each bound's type, so the two bounds need
                // not share a type. Between(Qty, 1, 5) becomes Qty >= 1 AndAlso Qty <= 5, so both
                // 1 and 5 pass.
                return Expression.AndAlso(
                    Expression.GreaterThanOrEqual(valueExpr.EnsureType(lowerExpr.Type), lowerExpr),
                    Expression.LessThanOrEqual(valueExpr.EnsureType(upperExpr.Type), upperExpr));
            }
        }

        /// <summary>
        /// In(value, a, b, ...) is true when the value equals any of the later arguments.
        /// </summary>
        private class InFunction : Function
        {
            public InFunction()
                : base("In")
            {
            }

            public override Expression CompileExpression(Expression[] paramExpr,
                ParameterExpression context)
            {
                Expression valueExpr = paramExpr[0];
                Expression resultExpr = null;
                for (int i = 1; i < paramExpr.Length; i++)
                {
                    Expression itemExpr = paramExpr[i];
                    // Each item gets its own equality test, with the value converted to that
                    // item's type. In(x, 1, 2, 3) builds ((x == 1 OrElse x == 2) OrElse x == 3),
                    // which stops at the first match.
                    var equalExpr = Expression.Equal(valueExpr.EnsureType(itemExpr.Type), itemExpr);
                    resultExpr = resultExpr != null ? Expression.OrElse(resultExpr, equalExpr) : equalExpr;
                }
                return resultExpr;
            }
        }

        /// <summary>
        /// Resolves a property name against the context passed to Evaluate; the derived class
        /// defines what the context is and what an unknown name yields.
        /// </summary>
        protected abstract object GetPropertyValue(string name, object context);

        /// <summary>
        /// Registers every operator and function this class defines with the base evaluator; a new
        /// one needs its class above and an entry here.
        /// </summary>
        protected AbstractFilterEvaluator()
        {
            //Operator
            AddOperator(new NotOperator());
            AddOperator(new EqualOperator());
            AddOperator(new NotEqualOperator());
            AddOperator(new GreaterOperator());
            AddOperator(new GreaterEqualOperator());
            AddOperator(new LessOperator());
            AddOperator(new LessEqualOperator());
            //Group
            AddFunction(new GroupFunction());
            //Function
            AddFunction(new IsNullFunction());
            AddFunction(new IsNullOrEmptyFunction());
            AddFunction(new ContainsFunction());
            AddFunction(new LikeFunction());
            AddFunction(new StartsWithFunction());
            AddFunction(new EndsWithFunction());
            AddFunction(new BetweenFunction());
            AddFunction(new InFunction());
        }

        /// <summary>
        /// Hides the base Evaluate behind a bool result. The cast throws InvalidCastException when
        /// the expression yields anything other than a bool.
        /// </summary>
        public bool Evaluate(AbstractExpression expression, object context = null)
        {
            return (bool)base.Evaluate(expression, context);
        }

        /// <summary>
        /// Overrides the base factory so that each property reference in a filter reads its value
        /// through GetPropertyValue.
        /// </summary>
        public override PropertyExpression GetPropertyExpression(string name)
        {
            return new FilterPropertyExpression(this, name);
        }
    }
}
