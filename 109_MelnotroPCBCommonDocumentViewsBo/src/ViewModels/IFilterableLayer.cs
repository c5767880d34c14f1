/*
 * Contract for layers that expose a read-only IsHidden flag.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
	public interface IFilterableLayer
	{
		bool IsHidden { get; }
	}
}
