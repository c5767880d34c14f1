/*
 * Validation rule whose check is a delegate taking the validated object and the rule's property
 * name; a true result means the value passes.
 */
using System;

namespace Melnotro.License.FrameViews.Infrastructure.Validation
{
    public sealed class DelegateRule<T> : Rule<T>
    {
        private readonly Func<T, String, Boolean> rule;

        public DelegateRule(String propertyName, Object error, Func<T, String, Boolean> rule) : base(propertyName, error)
        {
            this.rule = rule;
        }

        public override Boolean Apply(T obj) => this.rule(obj, this.PropertyName);
    }
}
