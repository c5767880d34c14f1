/*
 * Tree item with a settable edit-mode flag and a read-only flag.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
	public interface ILayerTreeItemEditor
	{
		bool InEditMode { get; set; }
		bool IsReadOnly { get; }
	}
}
