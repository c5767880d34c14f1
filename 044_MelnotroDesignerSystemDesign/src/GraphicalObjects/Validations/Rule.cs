using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using System;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Validations
{
	/// <summary>
	/// Represents a class for a rule that object should pass.
	/// </summary>
	/// <typeparam name="T">Type that rule is involved to.</typeparam>
	public abstract class Rule<T>
	{
		/// <summary>
		/// Gets a name of the property that the rule is applies to.
		/// </summary>
		public string PropertyName { get; }

		/// <summary>
		/// Gets an error object that will be sted if rule is not passed.
		/// Can be <see cref="string"/> or any other object.
		/// </summary>
		public object Error { get; }

		/// <summary>
		/// Initializes new instance of <see cref="Rule{T}"/> class.
		/// </summary>
		/// <param name="error">Object to return as result in case the rule is not passed.</param>
		protected Rule(string propertyName, object error)
		{
			// Both values are required, since RuleCollection compares PropertyName with Equals and
			// returns Error directly as a message.
			Contract.Requires<ArgumentNullException>(propertyName != null);
			Contract.Requires<ArgumentNullException>(error != null);

			PropertyName = propertyName;
			// Error may be a string or any other object; it is handed back unchanged when the rule
			// fails.
			Error = error;
		}

		/// <summary>
		/// Applies the rule to a object instance,
		/// </summary>
		/// <param name="obj"> Object that should pass the rule.</param>
		/// <returns>Returns a value indicating whether <paramref name="obj"/> passes the rule.</returns>
		public abstract bool Apply(T obj);
	}
}
