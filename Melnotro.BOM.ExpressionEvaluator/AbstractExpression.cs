using System.Linq.Expressions;

namespace Melnotro.BOM.ExpressionEvaluator
{
    /// <summary>
    /// A node of an expression tree: a property, a constant, an operator or a function.
    /// </summary>
    public abstract class AbstractExpression
    {
        /// <summary>
        /// The LINQ expression of this node; <paramref name="context"/> is the object it is evaluated against.
        /// </summary>
        public abstract Expression Compile(ParameterExpression context);
    }

    /// <summary>
    /// A value fixed in the expression.
    /// </summary>
    public class ConstantExpression : AbstractExpression
    {
        public ConstantExpression(object value)
        {
            Value = value;
        }

        public object Value { get; }

        public override Expression Compile(ParameterExpression context) =>
            Expression.Constant(Value, Value?.GetType() ?? typeof(object));
    }

    /// <summary>
    /// A named value read from the context when the expression runs.
    /// </summary>
    public abstract class PropertyExpression : AbstractExpression
    {
        protected PropertyExpression(string name)
        {
            Name = name;
        }

        public string Name { get; }

        protected abstract object GetValue(string name, object context);

        public object GetValue(object context) => GetValue(Name, context);

        public override Expression Compile(ParameterExpression context) =>
            Expression.Call(Expression.Constant(this), typeof(PropertyExpression).GetMethod(nameof(GetValue), new[] { typeof(object) }), context);
    }

    /// <summary>
    /// An operator applied to its operands; a unary operator has no left operand.
    /// </summary>
    public sealed class OperatorExpression : AbstractExpression
    {
        public OperatorExpression(Operator @operator, AbstractExpression leftOperand, AbstractExpression rightOperand)
        {
            Operator = @operator;
            LeftOperand = leftOperand;
            RightOperand = rightOperand;
        }

        public Operator Operator { get; }
        public AbstractExpression LeftOperand { get; }
        public AbstractExpression RightOperand { get; }

        public override Expression Compile(ParameterExpression context) =>
            Operator.CompileExpression(LeftOperand?.Compile(context), RightOperand.Compile(context), context);
    }

    /// <summary>
    /// A function called with its parameters.
    /// </summary>
    public sealed class FunctionExpression : AbstractExpression
    {
        public FunctionExpression(Function function, AbstractExpression[] parameters)
        {
            Function = function;
            Parameters = parameters;
        }

        public Function Function { get; }
        public System.Collections.Generic.IReadOnlyList<AbstractExpression> Parameters { get; }

        public override Expression Compile(ParameterExpression context)
        {
            var compiled = new Expression[Parameters.Count];
            for (int i = 0; i < compiled.Length; i++)
            {
                compiled[i] = Parameters[i].Compile(context);
            }
            return Function.CompileExpression(compiled, context);
        }
    }
}
