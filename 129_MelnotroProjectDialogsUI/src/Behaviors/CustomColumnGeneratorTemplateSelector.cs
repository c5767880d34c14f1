/*
 * Picks a column template by view-model type and looks the DataTemplate up by resource key,
 * starting at the container and moving up the tree.
 */
using System.Windows;
using System.Windows.Controls;
using Melnotro.ProjectDialogs.UI.ViewModels.Common;

namespace Melnotro.ProjectDialogs.UI.Behaviors;

public class CustomColumnGeneratorTemplateSelector : DataTemplateSelector
{
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        // The unbound check runs first, so an item that is both types gets the unbound template.
        if (item is UnboundColumnViewModel)
        {
            return GetDataTemplate(nameof(UnboundColumnViewModel), "unboundColumnTemplate", container);
        }

        if (item is ColumnViewModel)
        {
            return GetDataTemplate(nameof(ColumnViewModel), "columnTemplate", container);
        }

        return base.SelectTemplate(item, container);
    }

    private DataTemplate GetDataTemplate(string key, string resourceName, DependencyObject container)
    {
        // The container must be a Control; FindResource throws when no resource with that key is
        // found.
        return (DataTemplate)((Control)container).FindResource(resourceName);
    }
}
