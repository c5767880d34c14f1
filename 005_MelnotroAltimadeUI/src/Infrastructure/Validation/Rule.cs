/*
 * Defines validation rules, each pairing a property name and an error object with a check, and a
 * collection that evaluates them and gathers the errors of the rules that fail.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Melnotro.Altimade.UI.Infrastructure.Validation
{
    public abstract class Rule<T>
    {
        public abstract bool Apply(T obj);

        protected Rule(string propertyName, object error)
        {
            PropertyName = propertyName;
            Error = error;
        }

        public string PropertyName { get; }

        public object Error { get; }
    }

    public class RuleCollection<T> : Collection<Rule<T>>
    {
        public void Add(string propertyName, object error, Func<T, string, bool> rule)
        {
            Add(new DelegateRule<T>(propertyName, error, rule));
        }

        /// <summary>
        /// A null or empty propertyName evaluates all rules; ToList materializes the result, so
        /// every selected rule runs once, at the time of the call.
        /// </summary>
        public System.Collections.Generic.IEnumerable<object> Apply(T obj, string propertyName)
        {
            return this
                .Where(rule => string.IsNullOrEmpty(propertyName) || rule.PropertyName.Equals(propertyName))
                .Where(rule => !rule.Apply(obj))
                .Select(rule => rule.Error)
                .ToList();
        }
    }
}
