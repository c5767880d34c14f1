namespace Melnotro.Designer.InteractiveProperties.Common
{
    /// <summary>
    /// A number entered in the panel: a plain value, nothing (an empty entry), or an expression on
    /// each object's present value (e.g. "!+10") that its post converter works out per object.
    /// </summary>
    public class SmartNumericValue<T> : ISmartValue where T : struct
    {
        public SmartNumericValue()
        {
        }

        public SmartNumericValue(T value)
        {
            Value = value;
        }

        public SmartNumericValue(string expression, IPostConverter postConverter)
        {
            Expression = expression;
            PostConverter = postConverter;
        }

        public T? Value { get; }

        public string Expression { get; }

        public IPostConverter PostConverter { get; }

        public bool HasValue => Value.HasValue;

        /// <summary>
        /// The value for an object whose present value is <paramref name="oldValue"/>: the expression
        /// worked out on it, else the plain value, else (an empty entry) the present value.
        /// </summary>
        public object Resolve(object oldValue)
        {
            if (Expression != null && PostConverter != null)
                return PostConverter.Convert(Expression, oldValue);
            return Value.HasValue ? Value.Value : oldValue;
        }

        public static implicit operator SmartNumericValue<T>(T value) => new SmartNumericValue<T>(value);

        public override string ToString() => Expression ?? Value?.ToString() ?? string.Empty;
    }
}
