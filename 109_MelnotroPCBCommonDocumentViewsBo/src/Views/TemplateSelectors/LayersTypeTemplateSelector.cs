/*
 * Picks the tree template for each layer node type by looking up a named resource from the
 * container. Collection adapters, individual layer view models, LayersTreeListHeader and
 * ComponentLayerStackGroupTreeAdapter each map to their own key. The checks run in order and the
 * first matching type wins, so a type that derives from an earlier-tested type would get the
 * earlier template. Unknown items fall through to the base selector, and a container that is not a
 * FrameworkElement yields no template.
 */
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels;
using System.Windows;
using System.Windows.Controls;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views.Controls.TreeListViews;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views.TemplateSelectors;

public class LayersTypeTemplateSelector : DataTemplateSelector
{
	public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
	{
		var element = container as FrameworkElement;

		if (element == null)
		{
			return null;
		}

		if (item is SignalLayerCollectionTreeAdapter)
		{
			// FindResource throws if a key cannot be found from the container or in application
			// resources, so every key named here must be defined there.
			return element.FindResource("SignalLayerCollectionNodeTemplate") as System.Windows.DataTemplate;
		}

		if (item is ComponentLayerSourceCollectionTreeAdapter)
		{
			return element.FindResource("ComponentLayerCollectionNodeTemplate") as System.Windows.DataTemplate;
		}

		if (item is MechanicalLayerCollectionTreeAdapter)
		{
			return element.FindResource("MechanicalLayerCollectionNodeTemplate") as System.Windows.DataTemplate;
		}

		if (item is OtherLayerCollectionTreeAdapter)
		{
			return element.FindResource("OtherLayerCollectionRowTemplate") as System.Windows.DataTemplate;
		}

		if (item is SignalAndPlaneLayerViewModel)
		{
			return element.FindResource("SignalLayerNodeTemplate") as System.Windows.DataTemplate;
		}

		if (item is MechanicalLayerViewModel)
		{
			return element.FindResource("MechanicalLayersNodeTemplate") as System.Windows.DataTemplate;
		}

		if (item is ComponentLayerViewModel)
		{
			return element.FindResource("ComponentLayersNodeTemplate") as System.Windows.DataTemplate;
		}

		if (item is OtherLayerViewModel)
		{
			return element.FindResource("OtherLayerNodeTemplate") as System.Windows.DataTemplate;
		}

		if (item is LayersTreeListHeader)
		{
			return element.FindResource("ComponentLayersHeaderNodeTemplate") as System.Windows.DataTemplate;
		}

		if (item is ComponentLayerStackGroupTreeAdapter)
		{
			return element.FindResource("LayerStackCollectionNodeTemplate") as System.Windows.DataTemplate;
		}

		return base.SelectTemplate(item, container);
	}
}
