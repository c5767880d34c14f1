/*
 * A validation rule whose check is a delegate that receives the object and the rule's property
 * name; the rule fails when the delegate returns false.
 */
using System;

namespace PDNAnalyzer.UI.Infrastructure.Validation;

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
