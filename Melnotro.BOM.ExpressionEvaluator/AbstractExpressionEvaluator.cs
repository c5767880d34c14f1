using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Melnotro.BOM.ExpressionEvaluator
{
    /// <summary>
    /// Holds the operators and functions an expression may use, makes its property and constant
    /// nodes, evaluates expressions against a context and converts them between serialized forms.
    /// Names match ignoring case.
    /// </summary>
    public abstract class AbstractExpressionEvaluator
    {
        private readonly Dictionary<string, Operator> operators = new Dictionary<string, Operator>(StringComparer.OrdinalIgnoreCase);
        private readonly List<Function> functions = new List<Function>();

        public IEnumerable<Operator> Operators => operators.Values;

        protected void AddOperator(Operator @operator) => operators[@operator.Name] = @operator;

        protected void AddFunction(Function function) => functions.Add(function);

        public Operator FindOperator(string name)
        {
            if (name != null && operators.TryGetValue(name, out var @operator))
            {
                return @operator;
            }
            throw new KeyNotFoundException($"Unknown operator: {name}");
        }

        /// <summary>
        /// The function of that name, whatever number of parameters it takes.
        /// </summary>
        public Function FindFunction(string name) =>
            functions.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase))
            ?? throw new KeyNotFoundException($"Unknown function: {name}");

        /// <summary>
        /// The function of that name that takes <paramref name="parameterCount"/> parameters.
        /// </summary>
        public Function FindFunction(string name, int parameterCount) =>
            functions.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase) && f.Accepts(parameterCount))
            ?? throw new KeyNotFoundException($"Unknown function: {name} with {parameterCount} parameters");

        public bool IsFunction(string name) => functions.Any(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));

        public bool IsOperator(string name) => name != null && operators.ContainsKey(name);

        public abstract PropertyExpression GetPropertyExpression(string name);

        public virtual ConstantExpression GetConstantExpression(object value) => new ConstantExpression(value);

        /// <summary>
        /// Compiles the expression and runs it against <paramref name="context"/>.
        /// </summary>
        public object Evaluate(AbstractExpression expression, object context = null) => Compile(expression)(context);

        /// <summary>
        /// The expression as a function of its context, compiled once to run many times.
        /// </summary>
        public Func<object, object> Compile(AbstractExpression expression)
        {
            var parameter = Expression.Parameter(typeof(object), "context");
            var body = Expression.Convert(expression.Compile(parameter), typeof(object));
            return Expression.Lambda<Func<object, object>>(body, parameter).Compile();
        }

        public AbstractExpression ConvertExpression<T>(T expression, AbstractExpressionSerializer<T> serializer) =>
            serializer.Deserialize(expression);

        public T ConvertExpression<T>(AbstractExpression expression, AbstractExpressionSerializer<T> serializer) =>
            serializer.Serialize(expression);

        public TTo ConvertExpression<TFrom, TTo>(TFrom expression, AbstractExpressionSerializer<TFrom> fromSerializer, AbstractExpressionSerializer<TTo> toSerializer) =>
            toSerializer.Serialize(fromSerializer.Deserialize(expression));
    }

    /// <summary>
    /// Writes an expression tree in another form and reads it back.
    /// </summary>
    public abstract class AbstractExpressionSerializer<T>
    {
        public abstract T Serialize(AbstractExpression expression);

        public abstract AbstractExpression Deserialize(T expression);
    }
}
