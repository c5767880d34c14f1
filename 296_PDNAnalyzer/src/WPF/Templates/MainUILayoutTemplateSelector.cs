/*
 * Chooses the main window's layout template from the bound MainViewModel's UseCompactLayoutMode
 * flag, looking up "CompactLayout" or "NormalLayout" as resources from the container.
 */
using PDNAnalyzer.WPF.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace PDNAnalyzer.WPF.Templates
{
    /// <summary>
    /// Used by MainUI to select the layout mode based on viewmodel.
    /// </summary>
    internal class MainUILayoutTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Resources are looked up through the container, so the keys must be reachable from
            // it; FindResource throws when no resource in scope defines the key.
            FrameworkElement pdnaControl = container as FrameworkElement;
            if (pdnaControl != null && item != null && item is MainViewModel mvm)
            {
                if (mvm.UseCompactLayoutMode)
                {
                    return pdnaControl.FindResource("CompactLayout") as DataTemplate;
                }

                return pdnaControl.FindResource("NormalLayout") as DataTemplate;   
            }

            // Any other item, or a container that is not a FrameworkElement, falls back to the
            // base selector, which returns null.
            return base.SelectTemplate(item, container);
        }
    }
}
