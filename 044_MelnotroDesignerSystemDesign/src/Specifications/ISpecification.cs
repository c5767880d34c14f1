namespace Melnotro.Designer.SystemDesign.Specifications
{
	/// <summary>
	/// A rule an entity satisfies or not (the composite, and, or and not specifications).
	/// </summary>
	public interface ISpecification<T>
	{
		bool IsSatisfiedBy(T entity);
	}
}
