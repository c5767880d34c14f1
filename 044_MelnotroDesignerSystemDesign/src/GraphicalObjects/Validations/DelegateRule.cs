using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using System;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Validations
{
	/// <summary>
	/// Represents a class for a delegate-based rule.
	/// </summary>
	/// <typeparam name="T">Type that rule is involved to.</typeparam>
	public sealed class DelegateRule<T> : Rule<T>
	{
		private readonly Func<T, bool> rule;

		/// <summary>
		/// Initializes new instance of <see cref="DelegateRule{T}"/>.
		/// </summary>
		public DelegateRule(string propertyName, object error, Func<T, bool> rule)
			: base(propertyName, error)
		{
			// A null rule is refused here so that Apply can invoke it without a check.
			Contract.Requires<ArgumentNullException>(rule != null);
			this.rule = rule;
		}

		/// <summary>
		/// Applies the rule to a object instance,
		/// </summary>
		/// <param name="obj"> Object that should pass the rule.</param>
		/// <returns>Returns a value indicating whether <paramref name="obj"/> passes the rule.</returns>
		public override bool Apply(T obj)
		{
			// Returns true when the object passes; a false result makes the collection report this
			// rule's Error.
			return rule.Invoke(obj);
		}
	}
}
