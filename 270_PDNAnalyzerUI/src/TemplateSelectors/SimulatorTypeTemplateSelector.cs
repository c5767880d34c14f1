/*
 * Picks a simulator icon template for an analysis library item, keyed by its IconKey.
 */
using System.Windows;
using PDNAnalyzer.UI.ViewModels;

namespace PDNAnalyzer.UI.TemplateSelectors
{
    public class SimulatorTypeTemplateSelector : BaseDataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is AnalyzeLibraryViewModel analyzeLibraryViewModel)
            {
                if (container is FrameworkElement element)
                {
                    // When no resource matches IconKey, the "DefaultSimulatorTemplate" resource is
                    // used. Other items or containers go to the base selector.
                    return TryGetDataTemplate(analyzeLibraryViewModel.IconKey, element) ??
                           TryGetDataTemplate("DefaultSimulatorTemplate", element);
                }
            }

            return base.SelectTemplate(item, container);
        }
    }
}
