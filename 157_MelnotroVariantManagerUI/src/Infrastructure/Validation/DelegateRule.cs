/*
 * Wraps a delegate as a rule: Apply hands the object and this rule's stored property name to the
 * delegate and returns whatever it returns.
 */
namespace Melnotro.VariantManager.UI.Infrastructure.Validation;

using System;

public sealed class DelegateRule<T> : Rule<T>
{
    private readonly Func<T, string, bool> rule;

    public DelegateRule(string propertyName, object error, Func<T, string, bool> rule) : base(propertyName, error)
    {
        this.rule = rule;
    }

    public override bool Apply(T obj)
    {
        return this.rule(obj, this.PropertyName);
    }
}
