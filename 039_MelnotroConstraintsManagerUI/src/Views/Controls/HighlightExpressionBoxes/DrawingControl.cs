/*
 * Hosts a single DrawingVisual as the element's only visual child, so callers draw by opening a
 * context from GetContext and WPF renders whatever was last drawn into it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.HighlightExpressionBoxes;

public class DrawingControl : FrameworkElement
{
    readonly VisualCollection visuals;
    readonly DrawingVisual visual;

    public DrawingControl()
    {
        visual = new DrawingVisual();
        visuals = new VisualCollection(this)
        {
            visual
        };
    }

    /// <summary>
    /// Each RenderOpen call replaces the visual's earlier content, and the new drawing shows only
    /// after the returned context is closed or disposed.
    /// </summary>
    public DrawingContext GetContext()
    {
        return visual.RenderOpen();
    }

    protected override int VisualChildrenCount => visuals.Count;

    protected override Visual GetVisualChild(int index)
    {
        if (index < 0 || index >= visuals.Count)
        {
            throw new ArgumentOutOfRangeException();
        }

        return visuals[index];
    }
}
