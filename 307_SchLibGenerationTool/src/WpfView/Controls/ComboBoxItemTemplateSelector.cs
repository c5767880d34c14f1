/*
 * Picks an item template by walking up the visual tree: a ComboBoxItem ancestor means the item is
 * in the drop-down list, otherwise the selected-item template is used.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SchLibGenerationTool.WpfView.Controls
{
	class ComboBoxItemTemplateSelector : DataTemplateSelector
	{
		public DataTemplate SelectedTemplate { get; set; }

		public DataTemplate DropDownTemplate { get; set; }

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			while (container != null)
			{
				container = VisualTreeHelper.GetParent(container);
				if (container is ComboBoxItem)
				{
					return this.DropDownTemplate;
				}
			}
			return this.SelectedTemplate;
		}
	}
}
