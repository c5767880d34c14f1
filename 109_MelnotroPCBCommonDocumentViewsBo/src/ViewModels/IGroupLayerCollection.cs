/*
 * Layer tree element with a header that also exposes a string Identity.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
	public interface IGroupLayerCollection : ILayerTreeWithHeader
	{
		string Identity { get; }
	}
}
