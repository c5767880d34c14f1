/*
 * A non-interactive WPF overlay that fills a rectangle for every intersection area the collision
 * service reports for each item on the page. It uses a high Z-index to sit above the other page
 * layers. Each rectangle is converted from page to canvas coordinates by the page control. Any
 * exception raised while drawing is discarded, so a failure leaves the overlay only partly
 * painted.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Rendering;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Graphics;

namespace Melnotro.Designer.SystemDesign.Implementation.Rendering.Collisions;

internal class PageCollisionControl : FrameworkElement
{
    [Import]
    private ICollisionService collisionService;

    private readonly Brush invalidBrush = new SolidColorBrush(RenderingDefaults.DefaultInvalidPositionFillStyle.Color);
    private readonly Brush collisionBrush = new SolidColorBrush(RenderingDefaults.DefaultObjectSelectedFillColor);

    public PageCollisionControl(DocumentPageControl pageControl)
    {
        // A Z-index of 2000 places the overlay above sibling elements in the same panel that have
        // lower Z-indexes.
        Panel.SetZIndex(this, 2000);

        PageControl = pageControl;
        // With hit testing off, mouse input passes through to the page beneath.
        IsHitTestVisible = false;
    }

    public DocumentPageControl PageControl { get; private set; }
    private DrawingDocumentPage Page => PageControl.Page;

    protected override void OnRender(DrawingContext drawingContext)
    {
        try
        {
            DrawCollisions(drawingContext);
        }
        catch (Exception)
        {
        }
    }

    private void DrawCollisions(DrawingContext context)
    {
        // Items, then each of their collisions, then each intersection, are drawn in turn, all
        // with the invalid-position brush.
        foreach(var item in Page.Items)
        {
            foreach (var collision in collisionService.GetCollisions(item))
            {
                foreach (var bound in collision.Intersections)
                {
                    DrawFilledRect(context, bound.BoundBox, invalidBrush);
                }
            }
        }
    }

    private void DrawFilledRect(DrawingContext context, Rect rect, Brush drawingBrush)
    {
        var rectOnCanvas = PageControl.RectOnPageToCanvas(rect);

        // Clamping both sides to at least one unit keeps degenerate intersections visible, such as
        // items touching along an edge. For example, a 0 by 30 rectangle is drawn as 1 by 30.
        if (rectOnCanvas.Width < 1)
            rectOnCanvas.Width = 1;

        if (rectOnCanvas.Height < 1)
            rectOnCanvas.Height = 1;

        context.DrawRectangle(drawingBrush, null, rectOnCanvas);
    }

    private void UpdateControlSize()
    {
        Width = Page.SheetProperties.Size.Width;
        Height = Page.SheetProperties.Size.Height;
    }
}
