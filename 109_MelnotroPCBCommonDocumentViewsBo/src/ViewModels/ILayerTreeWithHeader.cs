/*
 * Any layer tree element that shows a string Header.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
	public interface ILayerTreeWithHeader
	{
		string Header { get; }
	}
}
