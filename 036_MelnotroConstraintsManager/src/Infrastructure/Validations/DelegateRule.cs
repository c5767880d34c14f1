using System;

namespace Melnotro.ConstraintsManager.Infrastructure.Validations
{
    /// <summary>
    /// A rule whose check is a delegate on the model.
    /// </summary>
    public sealed class DelegateRule<T> : Rule<T>
    {
        private readonly Func<T, bool> rule;

        public DelegateRule(string propertyName, object error, Func<T, bool> rule) : base(propertyName, error)
        {
            this.rule = rule;
        }

        public override bool Apply(T obj) => rule(obj);
    }
}
