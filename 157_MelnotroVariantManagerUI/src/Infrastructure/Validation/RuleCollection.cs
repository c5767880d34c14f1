/*
 * Holds the validation rules for one object type, builds delegate rules from lambdas, and
 * evaluates them to collect the error objects of every rule that fails.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Melnotro.VariantManager.UI.Infrastructure.Validation;

public class RuleCollection<T> : Collection<Rule<T>>
{
    public void Add(string propertyName, object error, Func<T, string, bool> rule)
    {
        this.Add(new DelegateRule<T>(propertyName, error, rule));
    }

    public IEnumerable<object> Apply(T obj, string propertyName)
    {
        // A null or empty propertyName selects every rule, and any other name selects only rules
        // whose name is ordinally equal. ToList runs the rules once, here, instead of each time
        // the result is enumerated.
        return this.Where(rule => string.IsNullOrEmpty(propertyName) || rule.PropertyName.Equals(propertyName))
            .Where(rule => !rule.Apply(obj))
            .Select(rule => rule.Error).ToList();
    }
}
