namespace Melnotro.ConstraintsManager.Infrastructure.Validations
{
    /// <summary>
    /// A validation rule of one property of a view model: the error it gives when the model fails it.
    /// </summary>
    public abstract class Rule<T>
    {
        protected Rule(string propertyName, object error)
        {
            PropertyName = propertyName;
            Error = error;
        }

        public string PropertyName { get; }

        public object Error { get; }

        /// <summary>
        /// True when the model passes the rule.
        /// </summary>
        public abstract bool Apply(T obj);
    }
}
