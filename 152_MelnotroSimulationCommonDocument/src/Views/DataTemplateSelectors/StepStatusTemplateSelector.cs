/*
 * Maps a step's status to its status-indicator template, with one key each for Unknown, NeedFixes
 * and Done.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Views.DataTemplateSelectors
{
    using System.Windows;
    using System.Windows.Controls;
    using Melnotro.Simulation.Common.DocumentViews.Models;

    /// <summary>
    /// Step item template selector.
    /// </summary>
    public class StepStatusTemplateSelector : BaseDataTemplateSelector
    {
        /// <inheritdoc cref="DataTemplateSelector.SelectTemplate(object,DependencyObject)" />
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (container is FrameworkElement element && item is StepStatus status)
            {
                // The switch has no default case, so a StepStatus value other than these three
                // falls through to the base selector.
                switch (status)
                {
                    case StepStatus.Unknown:
                        return TryGetDataTemplate("StepUnknownStatus", element);

                    case StepStatus.NeedFixes:
                        return TryGetDataTemplate("StepNeedFixesStatus", element);

                    case StepStatus.Done:
                        return TryGetDataTemplate("StepDoneStatus", element);
                }
            }

            // Also reached when the item is not a StepStatus or the container is not a
            // FrameworkElement.
            return base.SelectTemplate(item, container);
        }
    }
}
