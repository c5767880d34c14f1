using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Melnotro.ConstraintsManager.Infrastructure.Validations
{
    /// <summary>
    /// The validation rules of a view model.
    /// </summary>
    public class RuleCollection<T> : Collection<Rule<T>>
    {
        /// <summary>
        /// The errors of the rules of the property (of all rules for no name) that the model fails,
        /// in the order the rules were added.
        /// </summary>
        public IEnumerable<object> Apply(T obj, string propertyName)
        {
            return this.Where(rule => string.IsNullOrEmpty(propertyName) || rule.PropertyName == propertyName)
                .Where(rule => !rule.Apply(obj))
                .Select(rule => rule.Error)
                .ToList();
        }
    }
}
