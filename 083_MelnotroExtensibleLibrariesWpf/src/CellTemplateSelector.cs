using System.Windows;
using System.Windows.Controls;

namespace Melnotro.ExtensibleLibraries.Wpf
{
    /// <summary>Chooses the editor template of an edit form cell: the grid's cell editor template found from the cell's element.</summary>
    public class CellTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container) =>
            (container as FrameworkElement)?.TryFindResource(EntityGridResourceKeys.CellEditorTemplate) as DataTemplate;
    }
}
