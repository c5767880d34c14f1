namespace Melnotro.Designer.SystemDesign.Specifications
{

	/// <summary>
	/// Defines a mechanism for composing atomic specifications into composite specifications.
	/// </summary>
	/// <typeparam name="T">The type of the object satisfying the specification.</typeparam>
	public abstract class CompositeSpecification<T> : ISpecification<T>
	{
		/// <summary>
		/// Evaluate the specifed entity.
		/// </summary>
		/// <param name="entity">The object to evaluate.</param>
		/// <returns>Returns True if the entity satisfies specification; otherwise, False.</returns>
		public abstract bool IsSatisfiedBy(T entity);

		/// <summary>
		/// Produces a specification that is satisfied when both the original and the supplied specifications are satisfied.
		/// </summary>
		/// <param name="specification">The specification to include into the composite specification.</param>
		/// <returns>Returns the resulting specification.</returns>
		public ISpecification<T> And(ISpecification<T> specification)
		{
			// The current specification becomes the left side, so it is always evaluated first.
			return new AndSpecification<T>(this, specification);
		}

		/// <summary>
		/// Produces a specification that is satisfied when either the original or the supplied specifications are satisfied.
		/// </summary>
		/// <param name="specification">The specification to include into the composite specification.</param>
		/// <returns>Returns the resulting specification.</returns>
		public ISpecification<T> Or(ISpecification<T> specification)
		{
			// The current specification becomes the left side; the right side runs only when the
			// left one is not satisfied.
			return new OrSpecification<T>(this, specification);
		}

		/// <summary>
		/// Produces a specification that is satisfied when the supplied specification is NOT satisfied by the original one. 
		/// </summary>
		/// <param name="specification">The specification to include into the composite specification.</param>
		/// <returns>Returns the resulting specification.</returns>
		public ISpecification<T> Not(ISpecification<T> specification)
		{
			// The result negates only the supplied specification and ignores this one, so a.Not(b)
			// behaves as "not b" with no "a" part.
			return new NotSpecification<T>(specification);
		}

	}
}
