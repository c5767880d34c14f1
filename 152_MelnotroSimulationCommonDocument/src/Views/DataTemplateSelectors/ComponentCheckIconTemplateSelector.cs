/*
 * Chooses an icon template for a component-check type: error for missing models, ok for
 * auto-assigned models, and warning for every other type.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Views.DataTemplateSelectors
{
    using System.Windows;
    using System.Windows.Controls;
    using Melnotro.Simulation.Common.DocumentViews.Models.Verification;


    /// <summary>
    /// Component check icon template selector.
    /// </summary>
    public class ComponentCheckIconTemplateSelector : BaseDataTemplateSelector
    {
        /// <inheritdoc cref="DataTemplateSelector.SelectTemplate(object,DependencyObject)" />
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (container is FrameworkElement element && item is ComponentCheckType checkType)
            {
                switch (checkType)
                {
                    case ComponentCheckType.MissingModels:
                        return TryGetDataTemplate("ComponentCheckIconError", element);

                    case ComponentCheckType.AutoAssignedModels:
                        return TryGetDataTemplate("ComponentCheckIconOk", element);

                    // Covers every other value, including Unknown, UnsupportedModels and
                    // PartlyAutoAssignedModels, so any check type gets an icon.
                    default:
                        return TryGetDataTemplate("ComponentCheckIconWarning", element);
                }
            }

            // Reached only when the item is not a ComponentCheckType or the container is not a
            // FrameworkElement.
            return base.SelectTemplate(item, container);
        }
    }
}
