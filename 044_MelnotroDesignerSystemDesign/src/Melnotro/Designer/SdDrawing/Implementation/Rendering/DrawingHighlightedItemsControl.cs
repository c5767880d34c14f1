/*
 * Draws the editor's highlight primitives for one page as an opaque orange overlay. The
 * constructor subscribes to the editing service's HighlightedItemsChanged event. Each notification
 * invalidates the visual and re-appends the control to the page control's children. OnRender then
 * reads this page's entry in the highlighted-items map and draws points, lines, rectangles and
 * arcs. Dispose detaches the handler; until it is called, the event source keeps a reference to
 * this control.
 */
#nullable enable

using System.Collections.Generic;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Implementation.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Highlighting;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;
using Melnotro.Infrastructure.Composition;
using RenderingContext = Melnotro.Designer.SdDrawing.Interfaces.Graphics.RenderingContext;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering;

internal class DrawingHighlightedItemsControl : FrameworkElement, IDisposable
{
    /// <summary>
    /// The constructor does not set these [Import] fields. They are left as default! and must be
    /// filled by MEF composition before the first render, because OnRender uses both.
    /// </summary>
    [Import]
    private IComponentCompositionService componentCompositionService = default!;

    [Import]
    private IArcRenderingHelper arcRenderingHelper = default!;

    public DrawingHighlightedItemsControl(DocumentPageControl pageControl)
    {
        PageControl = pageControl;
        // The subscription is released only in Dispose.
        PageControl.ParentDocumentControl.OwnerUI.Editing.HighlightedItemsChanged += OnHighlightedItemsChanged;
    }

    private void OnHighlightedItemsChanged(object? sender, EventArgs e)
    {
        InvalidateVisual();

        // Removing and then adding moves this control to the end of the children collection,
        // placing it after any siblings added since. Calling Add alone would throw, because the
        // element already has a parent there.
        PageControl.Children.Remove(this);
        PageControl.Children.Add(this);
    }

    public DocumentPageControl PageControl { get; private set; }

    private DrawingDocumentPage Page => PageControl.Page;

    private const double BaseThickness = 5;

    private void UpdateControlSize()
    {
        Width = Page.SheetProperties.Size.Width;
        Height = Page.SheetProperties.Size.Height;
    }

    protected override void OnRender(DrawingContext drawingContext)
    {
        try
        {
            // The control takes the full sheet size, so highlights anywhere on the page fall
            // inside its render area.
            UpdateControlSize();

            // The wrapper works in page coordinates, so primitive points are passed to it as they
            // are. Arcs bypass the wrapper and need explicit PointOnPageToCanvas conversion.
            var contextWrapper = DrawingContextWrapper.CreateInPageCoords(
                new RenderingContext
                {
                  WpfDrawingContext = drawingContext,
                }, PageControl, componentCompositionService);

            var highlightedItems = PageControl.ParentDocumentControl.OwnerUI.Editing.HighlightedItems;

            // The map may be null or may have no entry for this page; in either case nothing is
            // drawn.
            if (highlightedItems != null && highlightedItems.ContainsKey(Page))
            {
                foreach (var primitive in highlightedItems[Page])
                {
                    // Thickness shrinks as zoom grows, and points get three times the base. At
                    // ZoomLevel 1, a line is 5 / 2 = 2.5 thick and a point is 15 / 2 = 7.5.
                    var lineStyle = new LineStyle
                    {
                      Color = Color.FromArgb(255, 255, 128, 0),
                      Thickness = BaseThickness * (primitive.PrimitiveType == HighlightingPrimitiveType.Point ? 3 : 1) / (PageControl.ParentDocumentControl.ZoomLevel + 1),
                    };

                    if (primitive.PrimitiveType == HighlightingPrimitiveType.Point)
                    {
                        // A point is drawn as a zero-length line from Points[0] to itself, using
                        // the thicker pen.
                        contextWrapper.DrawLine(primitive.Points[0], primitive.Points[0], lineStyle);
                    }
                    else if (primitive.PrimitiveType == HighlightingPrimitiveType.Line)
                    {
                        contextWrapper.DrawLine(primitive.Points[0], primitive.Points[1], lineStyle);
                    }
                    else if (primitive.PrimitiveType == HighlightingPrimitiveType.Rectangle)
                    {
                        // A rectangle expects four corners in drawing order; the fourth edge
                        // closes the loop back to Points[0].
                        contextWrapper.DrawLine(primitive.Points[0], primitive.Points[1], lineStyle);
                        contextWrapper.DrawLine(primitive.Points[1], primitive.Points[2], lineStyle);
                        contextWrapper.DrawLine(primitive.Points[2], primitive.Points[3], lineStyle);
                        contextWrapper.DrawLine(primitive.Points[3], primitive.Points[0], lineStyle);
                    }
                    else if (primitive.PrimitiveType == HighlightingPrimitiveType.Arc)
                    {
                        // For Arc primitives, Arc is asserted non-null. The helper receives the
                        // raw context, so centre and arc points are converted to canvas
                        // coordinates here.
                        var arc = primitive.Arc!;
                        arcRenderingHelper.DrawArc(contextWrapper.RealContext, lineStyle, PageControl.PointOnPageToCanvas(arc.Center),
                          arc.Radius, PageControl.PointOnPageToCanvas(arc.StartPoint), PageControl.PointOnPageToCanvas(arc.MiddlePoint), PageControl.PointOnPageToCanvas(arc.EndPoint));
                    }
                    else
                    {
                        // An unknown primitive type throws. The catch below swallows it, so no
                        // later primitives are drawn in that pass.
                        throw new Exception();
                    }
                }
            }
        }
        catch (Exception)
        { }
    }

    public void Dispose()
    {
        // The handler must be removed with the same delegate target; otherwise the editing service
        // keeps this control alive.
        PageControl.ParentDocumentControl.OwnerUI.Editing.HighlightedItemsChanged -= OnHighlightedItemsChanged;
    }
}
