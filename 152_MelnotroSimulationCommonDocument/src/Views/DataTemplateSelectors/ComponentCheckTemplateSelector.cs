/*
 * Chooses the detail template for a component-check type; Unknown and MissingModels each have
 * their own, and six further types share the unsupported-models template.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Views.DataTemplateSelectors
{
    using System.Windows;
    using System.Windows.Controls;
    using Melnotro.Simulation.Common.DocumentViews.Models.Verification;

    /// <summary>
    /// Component check template selector.
    /// </summary>
    public class ComponentCheckTemplateSelector : BaseDataTemplateSelector
    {
        /// <inheritdoc cref="DataTemplateSelector.SelectTemplate(object,DependencyObject)" />
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (container is FrameworkElement element && item is ComponentCheckType checkType)
            {
                switch (checkType)
                {
                    case ComponentCheckType.Unknown:
                        return TryGetDataTemplate("ComponentCheckTypeUnknown", element);

                    case ComponentCheckType.MissingModels:
                        return TryGetDataTemplate("ComponentCheckTypeMissingModels", element);

                    // All six of these types map to the same key, so changing that template
                    // changes how each of them is shown.
                    case ComponentCheckType.UnsupportedModels:
                    case ComponentCheckType.ModelSyntaxErrors:
                    case ComponentCheckType.ModelFileErrors:
                    case ComponentCheckType.ComponentPinMappingErrors:
                    case ComponentCheckType.AutoAssignedModels:
                    case ComponentCheckType.PartlyAutoAssignedModels:
                        return TryGetDataTemplate("ComponentCheckTypeUnsupportedModels", element);
                }
            }

            // Reached for non-enum items, for non-FrameworkElement containers, and for any check
            // type not listed in the switch, since the switch has no default case.
            return base.SelectTemplate(item, container);
        }
    }
}
