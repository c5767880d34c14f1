/*
 * Decides whether the verification panel shows a warning count for a component-check type, by
 * choosing between a hide template and a show template.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Views.DataTemplateSelectors
{
    using System.Windows;
    using System.Windows.Controls;
    using Melnotro.Simulation.Common.DocumentViews.Models.Verification;

    /// <summary>
    /// Template selector for verify warnings count panel.
    /// </summary>
    public class ComponentCheckWarningCountTemplateSelector : BaseDataTemplateSelector
    {
        /// <inheritdoc cref="DataTemplateSelector.SelectTemplate(object,DependencyObject)" />
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (container is FrameworkElement element && item is ComponentCheckType checkType)
            {
                switch (checkType)
                {
                    // Missing, auto-assigned and partly auto-assigned models hide the count; every
                    // other type, Unknown included, shows it.
                    case ComponentCheckType.MissingModels:
                    case ComponentCheckType.AutoAssignedModels:
                    case ComponentCheckType.PartlyAutoAssignedModels:
                        return TryGetDataTemplate("ComponentCheckHideWarningCount", element);

                    default:
                        return TryGetDataTemplate("ComponentCheckShowWarningCount", element);
                }
            }

            // Only items that are not a ComponentCheckType, or containers that are not
            // FrameworkElements, reach the base selector.
            return base.SelectTemplate(item, container);
        }
    }
}
