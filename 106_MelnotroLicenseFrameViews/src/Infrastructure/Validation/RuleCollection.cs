/*
 * Collection of validation rules, with an Add overload that wraps a delegate as a rule.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Melnotro.License.FrameViews.Infrastructure.Validation
{
    public class RuleCollection<T> : Collection<Rule<T>>
    {
        public void Add(String propertyName, Object error, Func<T, String, Boolean> rule) =>
            this.Add(new DelegateRule<T>(propertyName, error, rule));

        /// <summary>
        /// A null or empty name selects every rule; otherwise names must match exactly, case
        /// included. ToList runs the rules at call time and returns the Error of each failing one.
        /// </summary>
        public IEnumerable<Object> Apply(T obj, String propertyName) =>
            this.Where(rule => String.IsNullOrEmpty(propertyName) || rule.PropertyName.Equals(propertyName))
                .Where(rule => !rule.Apply(obj))
                .Select(rule => rule.Error)
                .ToList();
    }
}
