/*
 * Layer-tree collection node that exposes its type and layers, plus a call that raises aggregated
 * property changes.
 */
namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels
{
	using System.Collections.Generic;

	public interface ILayerCollectionTreeItem
	{
		CollectionType CollectionType { get; }

		IEnumerable<ILayerTreeItem> Layers { get; }

		void RaiseAggregatedPropertiesChanged();
	}
}
