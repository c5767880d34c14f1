/*
 * Picks the data template for a component-check group header from the group's name string.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Views.DataTemplateSelectors
{
    using System.Windows;
    using System.Windows.Controls;
    using Melnotro.Simulation.Common.DocumentViews.Helpers;
    using Melnotro.Simulation.Common.DocumentViews.Models.Verification;

    /// <summary>
    /// Group template selector.
    /// </summary>
    public class ComponentCheckGroupTemplateSelector : BaseDataTemplateSelector
    {
        /// <summary>
        /// Computed once per selector from the display value of MissingModels, so matching follows
        /// that display text.
        /// </summary>
        private readonly string missingModelsGroupName = EnumHelper.GetDisplayValue(ComponentCheckType.MissingModels);

        /// <inheritdoc cref="DataTemplateSelector.SelectTemplate(object,DependencyObject)" />
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (container is FrameworkElement element && item is string itemName)
            {
                // For example, an item equal to that display text gets
                // ComponentCheckGroupTypeMissingModels, and any other string gets
                // ComponentCheckGroupTypeDefault.
                var dataTemplate = itemName == this.missingModelsGroupName ?
                    "ComponentCheckGroupTypeMissingModels" : "ComponentCheckGroupTypeDefault";
                return TryGetDataTemplate(dataTemplate, element);
            }

            // Non-string items, or containers that are not FrameworkElements, fall back to the
            // base selector.
            return base.SelectTemplate(item, container);
        }
    }
}
