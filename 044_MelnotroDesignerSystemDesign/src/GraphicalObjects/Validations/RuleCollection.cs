using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Validations
{
	/// <summary>
	/// Represents a rule collection that is able to validate an object using that rule.
	/// </summary>
	/// <typeparam name="T">Type of object that can pass the rules.</typeparam>
	public class RuleCollection<T> : System.Collections.ObjectModel.Collection<Rule<T>>
	{
		/// <summary>
		/// Add new Business rule.
		/// </summary>
		/// <param name="propertyName">The name of the property that the rule is valid for.</param>
		/// <param name="error">The error to return if rule is not passed.</param>
		/// <param name="rule">The rule itself.</param>
		public void Add(string propertyName, object error, Func<T, bool> rule)
		{
			Add(new DelegateRule<T>(propertyName, error, rule));
		}

		/// <summary>
		/// Applies all rules to validate the object.
		/// </summary>
		public List<object> Apply(T obj, string propertyName)
		{
			// A null or empty property name applies every rule; otherwise only rules whose name
			// matches exactly, case-sensitively. An empty list means the object passed every
			// selected rule.
			return this
				.Where(rule => string.IsNullOrEmpty(propertyName) || rule.PropertyName.Equals(propertyName))
				.Where(rule => !rule.Apply(obj))
				.Select(rule => rule.Error)
				.ToList();
		}
	}
}
