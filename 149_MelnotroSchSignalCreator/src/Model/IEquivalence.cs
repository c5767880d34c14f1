/*
 * Generic contract for testing whether an instance is equivalent to another T.
 */
namespace Melnotro.Sch.SignalCreator.Model
{
	public interface IEquivalence<T>
	{
		bool IsEquivalentTo(T other);
	}
}
