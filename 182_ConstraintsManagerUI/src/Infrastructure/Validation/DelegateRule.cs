/*
 * Adapts a caller-supplied predicate into a rule: Apply passes the checked object and this rule's
 * property name to it, and false marks failure.
 */
using System;

namespace ConstraintsManager.UI.Infrastructure.Validation
{
    public sealed class DelegateRule<T> : Rule<T>
    {
        private readonly Func<T, string, bool> rule;

        public DelegateRule(string propertyName, object error, Func<T, string, bool> rule) : base(propertyName, error)
        {
            this.rule = rule;
        }

        public override bool Apply(T obj)
        {
            return rule(obj, PropertyName);
        }
    }
}
