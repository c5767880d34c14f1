using System.Windows;

using System.Windows.Controls;

using Melnotro.ConstraintsManager.UI.Models.Advanced;

namespace Melnotro.ConstraintsManager.UI.Views.TemplateSelectors.Advanced;

/// <summary>
/// Picks the read-only template for a scope cell from three keys: empty, named scope or custom
/// expression.
/// </summary>
public class ScopeCellDisplayTemplateSelector : BaseScopeCellTemplateSelector
{
    public override DataTemplate? SelectTemplate(object? item, DependencyObject? container)
    {
        // Use BaseCellTemplateSelector utility to select DataTemplate
        // Detect templates based on item contructs

        if (container is not FrameworkElement element)
            return base.SelectTemplate(item, container);

        // Any item that is not an AdvancedScopeExpressionModel, including null, falls through to
        // the empty scope template.
        var scopeExpressionModel = item as AdvancedScopeExpressionModel;

        // If model is null, return empty scope template
        if (scopeExpressionModel is null)
        {
            return TryGetDataTemplate("EmptyScopeTemplate", element);
        }
        else
        {
            // Named scope
            if (scopeExpressionModel.IsNamedExpression && scopeExpressionModel.IsNamedExpression)
            {
                // Only the IsNamedExpression flag decides between named and custom display.
                return TryGetDataTemplate("NamedScopeDisplayTemplate", element);
            }
            // Not a named scope, but a custom expression
            else
            {
                return TryGetDataTemplate("CustomScopeDisplayTemplate", element);
            }
        }
    }
}
