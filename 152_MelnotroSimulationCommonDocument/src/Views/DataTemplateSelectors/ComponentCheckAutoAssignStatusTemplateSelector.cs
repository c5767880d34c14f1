/*
 * Chooses a status template for an AutoAssignState value, with one resource key per state: None,
 * Waiting, InProgress and Failed. The lookups go through the base class's shared cache. Any other
 * state, a non-state item or a container that is not a FrameworkElement falls back to the default
 * selection.
 */
using Melnotro.Simulation.Common.DocumentViews.ViewModels.Verification;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.Simulation.Common.DocumentViews.Views.DataTemplateSelectors;

public class ComponentCheckAutoAssignStatusTemplateSelector : BaseDataTemplateSelector
{
    #region Overrides

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        if (container is FrameworkElement element && item is AutoAssignState state)
        {
            switch (state)
            {
                case AutoAssignState.None:
                    return TryGetDataTemplate("ComponentCheckAutoAssignStatusNone", element);
                case AutoAssignState.Waiting:
                    return TryGetDataTemplate("ComponentCheckAutoAssignStatusWaiting", element);
                case AutoAssignState.InProgress:
                    return TryGetDataTemplate("ComponentCheckAutoAssignStatusInProgress", element);
                case AutoAssignState.Failed:
                    return TryGetDataTemplate("ComponentCheckAutoAssignStatusFailed", element);
            }
        }

        // Also reached for an enum value that has no case above.
        return base.SelectTemplate(item, container);
    }

    #endregion
}
