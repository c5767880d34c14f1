/*
 * Transparent canvas that catches left-button presses anywhere on its area and re-raises the same
 * event args on every child element.
 */
#nullable enable

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering;

public class ElementHostOverlayControl : Canvas
{
    public ElementHostOverlayControl()
        : base()
    {
        // A transparent background, unlike a null one, makes the empty canvas area hit-testable.
        Background = Brushes.Transparent;
    }

    protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
    {
        foreach (var child in Children)
        {
            ((UIElement)child).RaiseEvent(e);
        }
    }
}
