/*
 * Maps SimulatorViewModel and NetworkViewModel items to the templates stored under
 * "simulatorViewModelDataTemplate" and "networkViewModelDataTemplate", found from the container's
 * resources.
 */
using PDNAnalyzer.WPF.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace PDNAnalyzer.WPF.Templates
{
    /// <summary>
    /// Used by PdnaCanvas to select the content based on viewmodel.
    /// </summary>
    internal class PdnaCanvasContentTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement pdnaControl = container as FrameworkElement;
            if (pdnaControl != null && item != null)
            {
                // The SimulatorViewModel test runs first, so an item matching both types gets the
                // simulator template.
                if (item is SimulatorViewModel)
                    return pdnaControl.FindResource("simulatorViewModelDataTemplate") as DataTemplate;
                else if (item is NetworkViewModel)
                    return pdnaControl.FindResource("networkViewModelDataTemplate") as DataTemplate;
            }

            // Other item types, a null item or a non-FrameworkElement container fall back to the
            // base selector, which returns null.
            return base.SelectTemplate(item, container);
        }
    }
}
