namespace Melnotro.Designer.SystemDesign.Specifications
{
	/// <summary>
	/// <para>Represents a specification that is satisfied when either of its component specifications (left and right) is satisfied.</para>
	/// <para>Use the <see cref="CompositeSpecification{T}.Or(ISpecification{T})"/> member method to instantiate.</para>
	/// </summary>
	/// <typeparam name="T">The type of the object to satisfy the specification.</typeparam>
	public class OrSpecification<T> : CompositeSpecification<T>
	{
		/// <summary>
		/// Both parts are stored as given without null checks.
		/// </summary>
		private readonly ISpecification<T> leftSpecification;
		private readonly ISpecification<T> rightSpecification;

		/// <summary>
		/// Defines a specification that is satisfied when either of the component specifications (left or right) is satisfied.
		/// </summary>
		/// <param name="left">The left specification to satisfy.</param>
		/// <param name="right">The right specification to satisfy.</param>
		public OrSpecification(ISpecification<T> left, ISpecification<T> right)
		{
			leftSpecification = left;
			rightSpecification = right;
		}

		/// <summary>
		/// Evaluates the specified entity against its left and right specifications.
		/// </summary>
		/// <param name="entity">The object to evaluate the specification for.</param>
		/// <returns>Returns True if the specified entity satisfies left or right specification; otherwise, False.</returns>
		public override bool IsSatisfiedBy(T entity)
		{
			// Short-circuits: the right specification runs only when the left one is not
			// satisfied.
			return leftSpecification.IsSatisfiedBy(entity) || rightSpecification.IsSatisfiedBy(entity);
		}
	}
}
