/*
 * An ordered list of rules, which can be added as delegates and evaluated together to get the
 * Error object of each failing rule.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace PDNAnalyzer.UI.Infrastructure.Validation;

public class RuleCollection<T> : Collection<Rule<T>>
{
    public void Add(string propertyName, object error, Func<T, string, bool> rule)
    {
        Add(new DelegateRule<T>(propertyName, error, rule));
    }

    /// <summary>
    /// A null or empty propertyName runs every rule. Otherwise only rules whose name equals it
    /// exactly, case-sensitive, are run. The result is built eagerly into a list.
    /// </summary>
    public IEnumerable<object> Apply(T obj, string propertyName)
    {
        return this
            .Where(rule => string.IsNullOrEmpty(propertyName) || rule.PropertyName.Equals(propertyName))
            .Where(rule => !rule.Apply(obj))
            .Select(rule => rule.Error)
            .ToList();
    }
}
