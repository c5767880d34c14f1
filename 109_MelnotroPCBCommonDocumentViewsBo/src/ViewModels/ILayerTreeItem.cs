/*
 * Layer tree item that exposes the text a search is matched against.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
	public interface ILayerTreeItem
	{
		string DisplayableTextForSearch { get; }
	}
}
