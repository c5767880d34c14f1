/*
 * Wraps one value of type T that takes part in a drag.
 */
namespace Melnotro.PCB.Common.DocumentViews.Drag
{
	public interface IDragObject<T>
	{
		T Value { get; }
	}
}
