namespace Melnotro.Designer.SystemDesign.Specifications
{
	/// <summary>
	/// <para>Represents a specification that is satisfied when both its component specifications (left and right) are satisfied.</para>
	/// <para>Use the <see cref="CompositeSpecification{T}"/>.And() member method to instantiate.</para>
	/// </summary>
	/// <typeparam name="T">The type of the object to satisfy the specification.</typeparam>
	public class AndSpecification<T> : CompositeSpecification<T>
	{
		/// <summary>
		/// Both parts are stored as given; neither is checked for null here, so a null part fails
		/// only when it is evaluated.
		/// </summary>
		private readonly ISpecification<T> leftSpecification;
		private readonly ISpecification<T> rightSpecification;

		/// <summary>
		/// Defines a specification that is satisfied when both specifications (left and right) are satisfied.
		/// </summary>
		/// <param name="left">The left specification to satisfy.</param>
		/// <param name="right">The right specification to satisfy.</param>
		public AndSpecification(ISpecification<T> left, ISpecification<T> right)
		{
			leftSpecification = left;
			rightSpecification = right;
		}

		/// <summary>
		/// Evaluates the specified entity against its left and right specifications.
		/// </summary>
		/// <param name="entity">The object to evaluate.</param>
		/// <returns>Returns True if the specified entity satisfies both left and right specifications;otherwise, False.</returns>
		public override bool IsSatisfiedBy(T entity)
		{
			// Short-circuits: the right specification is not evaluated when the left one fails, so
			// any side effects in it run only for entities the left side accepts.
			return leftSpecification.IsSatisfiedBy(entity) && rightSpecification.IsSatisfiedBy(entity);
		}
	}
}
