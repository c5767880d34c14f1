namespace Melnotro.Designer.SystemDesign.Specifications
{
	/// <summary>
	/// <para>Represents a specification that is satisfied when its component specification is not satisfied.</para>
	/// <para>Use the <see cref="CompositeSpecification{T}"/>.Not() member method to instantiate.</para>
	/// </summary>
	/// <typeparam name="T">The type of the object to satisfy the specification.</typeparam>
	public class NotSpecification<T> : CompositeSpecification<T>
	{
		/// <summary>
		/// Stored as given without a null check; a null part fails only on evaluation.
		/// </summary>
		private readonly ISpecification<T> specification;

		/// <summary>
		/// Defines a specification that is satisfied when the component specification <paramref name="spec"/> is not satisfied.
		/// </summary>
		/// <param name="spec">The specification not to be satisfied.</param>
		public NotSpecification(ISpecification<T> spec)
		{
			specification = spec;
		}

		/// <summary>
		/// Evaluates the specified entity.
		/// </summary>
		/// <param name="entity">The object to evaluate using the specification.</param>
		/// <returns>Returns True if the specified entity does not satisfy the component specification; otherwise, False.</returns>
		public override bool IsSatisfiedBy(T entity)
		{
			// Returns the exact inverse of the inner result, including for null entities.
			return !specification.IsSatisfiedBy(entity);
		}
	}
}
