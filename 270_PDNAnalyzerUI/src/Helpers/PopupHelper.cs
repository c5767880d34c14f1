/*
 * Shows a popup resource next to an element by adding it to the element's nearest ancestor panel,
 * and later removes each popup in that panel that targets the element. Nothing happens if the
 * resource is missing or is not a popup, or if there is no ancestor panel.
 */
using Melnotro.Controls.Wpf;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace PDNAnalyzer.UI.Helpers;

public static class PopupHelper
{
    public static void AddAndShowPopup(FrameworkElement frameworkElement, string popupKey)
    {
        if (frameworkElement?.TryFindResource(popupKey) is Popup popup)
        {
            var parentPanel = frameworkElement.FindVisualParent<Panel>();
            if (parentPanel == null)
            {
                return;
            }

            // This check keeps the same popup from being added twice when it is shown again.
            if (!parentPanel.Children.Contains(popup))
            {
                parentPanel.Children.Add(popup);
            }

            popup.PlacementTarget = frameworkElement;
            popup.IsOpen = true;
        }
    }

    public static void RemovePopup(FrameworkElement frameworkElement)
    {
        var parentPanel = frameworkElement?.FindVisualParent<Panel>();
        if (parentPanel == null)
        {
            return;
        }
        // Copied to a list first because the loop removes children from the panel being searched.
        var allPopups = parentPanel.FindVisualChildren<Popup>()?.ToList() ?? [];
        foreach (var popup in allPopups)
        {
            if (popup?.PlacementTarget?.Equals(frameworkElement) == true) 
            {
                parentPanel?.Children?.Remove(popup);
            }
        }
    }
}
