using System.Windows.Controls;
using System.Windows;
using Melnotro.ConstraintsManager.UI.Models.Advanced;

namespace Melnotro.ConstraintsManager.UI.Views.TemplateSelectors.Advanced;

/// <summary>
/// Edit-mode counterpart of the display selector, choosing among the same three cases with edit
/// template keys.
/// </summary>
public class ScopeCellEditTemplateSelector : BaseScopeCellTemplateSelector
{
    /// <summary>
    /// Containers that are not a FrameworkElement go to the base selector, because template lookup
    /// needs an element.
    /// </summary>
    public override DataTemplate? SelectTemplate(object? item, DependencyObject? container)
    {
        // Use BaseCellTemplateSelector utility to select DataTemplate
        // Detect templates based on item contructs

        if (container is not FrameworkElement element)
            return base.SelectTemplate(item, container);

        // A null item or one of another type both yield the empty scope template, shared with
        // display mode.
        var scopeExpressionModel = item as AdvancedScopeExpressionModel;

        // If model is null, return empty scope template
        if (scopeExpressionModel is null)
        {
            return TryGetDataTemplate("EmptyScopeTemplate", element);
        }
        else
        {
            // Named scope
            if (scopeExpressionModel.IsNamedExpression)
            {
                // When IsNamedExpression is false the scope is treated as a custom expression.
                return TryGetDataTemplate("NamedScopeEditTemplate", element);
            }
            // Not a named scope, but a custom expression
            else
            {
                return TryGetDataTemplate("CustomScopeEditTemplate", element);
            }
        }
    }
}
