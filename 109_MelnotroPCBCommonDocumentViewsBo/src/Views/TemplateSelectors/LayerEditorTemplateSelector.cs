/*
 * Chooses the editor template from the container's resources. LayerPairEditorViewModel items get
 * LayerPairTemplate, and every other item gets MechanicalTemplate. A container that is not a
 * FrameworkElement yields no template.
 */
using System.Windows;
using System.Windows.Controls;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views.TemplateSelectors;

public class LayerEditorTemplateSelector : DataTemplateSelector
{
	public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
	{
		var element = container as FrameworkElement;

		if (element == null)
		{
			return null;
		}

		if (item is LayerPairEditorViewModel)
		{
			return element.FindResource("LayerPairTemplate") as System.Windows.DataTemplate;
		}

		return element.FindResource("MechanicalTemplate") as System.Windows.DataTemplate;
	}
}
