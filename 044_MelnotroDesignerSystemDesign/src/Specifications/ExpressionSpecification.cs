using System;

namespace Melnotro.Designer.SystemDesign.Specifications
{
	/// <summary>
	/// <para>Represents a specification that uses a lambda expression to specify its satisfaction.</para>
	/// </summary>
	/// <typeparam name="T">The type of the object that satisfies the specification.</typeparam>
	public class ExpressionSpecification<T> : CompositeSpecification<T>
	{
		/// <summary>
		/// Never null once constructed, because the constructor rejects null.
		/// </summary>
		private readonly Func<T, bool> expression;

		/// <summary>
		/// Defines a specification that uses the specified <paramref name="expression"/> lambda expression to evaluate its satisfaction.
		/// </summary>
		/// <param name="expression">The lambda expression the specification evaluation uses.</param>
		public ExpressionSpecification(Func<T, bool> expression)
		{
			// Rejecting null here means IsSatisfiedBy can never fail with a null delegate.
			if (expression == null)
				throw new ArgumentNullException();

			this.expression = expression;
		}

		/// <summary>
		/// Evaluates the specified entity using the lambda expression.
		/// </summary>
		/// <param name="entity">The object to evaluate the specification for.</param>
		/// <returns>Returns True if the specified entity satisfies the specification (i.e. the expression evaluates as true); otherwise, False.</returns>
		public override bool IsSatisfiedBy(T entity)
		{
			// Any exception thrown by the expression reaches the caller unchanged.
			return this.expression(entity);
		}
	}
}
