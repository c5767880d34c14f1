/*
 * Holds validation rules and evaluates them: Add wraps a delegate in a DelegateRule, and Apply
 * returns the error objects of failing rules for one property or for every rule.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ConstraintsManager.UI.Infrastructure.Validation
{
    public class RuleCollection<T> : Collection<Rule<T>>
    {
        public void Add(string propertyName, object error, Func<T, string, bool> rule)
        {
            Add(new DelegateRule<T>(propertyName, error, rule));
        }

        public IEnumerable<object> Apply(T obj, string propertyName)
        {
            // A null or empty name selects all rules; names compare case-sensitively, and ToList
            // runs every predicate once, right away.
            return
                (from rule in this
                 where string.IsNullOrEmpty(propertyName) || rule.PropertyName.Equals(propertyName)
                 where !rule.Apply(obj)
                 select rule.Error).ToList();
        }
    }
}
