/*
 * A non-interactive debug overlay that lists every page item as indented lines of text on a white
 * background. Each line shows the parent and item ids, the type name, and any custom ToString
 * text. Items with collisions are drawn in red, with their collision pairs added. Lines are
 * ordered depth first, with the children of each parent sorted by id. Exceptions raised while
 * drawing are discarded.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Rendering;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Graphics;

namespace Melnotro.Designer.SystemDesign.Implementation.Rendering;

internal class PageDebugInfoControl : FrameworkElement
{
    private const double BaseThickness = 1.1d;
    private const double DashLength = 4;

    [Import]
    private ICollisionService collisionService;

    public PageDebugInfoControl(DocumentPageControl pageControl)
    {
        PageControl = pageControl;
        IsHitTestVisible = false;
    }

    public DocumentPageControl PageControl { get; private set; }
    private DrawingDocumentPage Page => PageControl.Page;

    protected override void OnRender(DrawingContext drawingContext)
    {
        try
        {
            DrawDebugInfo(drawingContext);
        }
        catch (Exception)
        {
        }
    }

    private void DrawDebugInfo(DrawingContext context)
    {
        // The background height allows 20 units per item plus two spare rows, so 5 items give 7 *
        // 20 = 140.
        int maxHeight = Page.Items.Count() + 2;

        var whiteBrush = new SolidColorBrush(Colors.White);

        DrawFilledRect(context, new Rect(new Point(0, 0), new Point(400, maxHeight * 20)), whiteBrush);

        var y = 0;
        DrawItemsByParent(context, ref y, null, 0, 0);
    }

    private void DrawFilledRect(DrawingContext context, Rect rect, Brush drawingBrush)
    {
        // The scale flips y about zero, and the translation then shifts by the bottom plus the top
        // margin. A rectangle from 0 to 140 therefore ends up spanning margin to margin + 140.
        context.PushTransform(new TranslateTransform(0, rect.Bottom + Page.SheetProperties.Margin.Top));
        context.PushTransform(new ScaleTransform(1, -1));
        context.DrawRectangle(drawingBrush, null, rect);
        context.Pop();
        context.Pop();
    }

    private void DrawItem(DrawingContext context, DrawingDocumentItem item, int offsetX, int offsetY)
    {
        var drawBrush = new SolidColorBrush(Colors.Blue);

        Typeface typeface = new Typeface(new FontFamily("Arial"), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);

        var objKindString = item.GetType().Name;
        var objName = item.ToString();

        // The default object.ToString returns the full type name, which would repeat the kind, so
        // it is blanked.
        if (objName == item.GetType().FullName)
        {
            objName = string.Empty;
        }

        if (collisionService.HasCollisions(item))
        {
            drawBrush = new SolidColorBrush(Colors.Red);

            objName += " Collision " + string.Join(",", collisionService.GetCollisions(item).Select(c => $"{c.Item1}x{c.Item2}"));
        }

        context.DrawText(new FormattedText($"{item.Parent?.Id}-{item.Id} {objKindString} {objName}", CultureInfo.InvariantCulture, FlowDirection.LeftToRight,
            typeface, 8, drawBrush, VisualTreeHelper.GetDpi(this).PixelsPerDip), new Point(20 + offsetX, 20 + offsetY));
    }

    /// <summary>
    /// index is shared by reference through the recursion, so each drawn line takes the next row 12
    /// units down regardless of depth, while each level indents by 50. For example, a root item
    /// takes row 0, its child takes row 1 at x + 50, and the next root follows after all of the
    /// first root's descendants.
    /// </summary>
    private void DrawItemsByParent(DrawingContext context, ref int index, DrawingDocumentItem parent, int offsetX, int offsetY)
    {
        // A null parent selects the top-level items, which starts the tree walk.
        foreach (var item in Page.Items.Where(item => item.Parent == parent).OrderBy(c => c.Id))
        {
            DrawItem(context, item, offsetX, index * 12);
            index++;
            DrawItemsByParent(context, ref index, item, offsetX + 50, 0);
        }
    }

    private void UpdateControlSize()
    {
        Width = Page.SheetProperties.Size.Width;
        Height = Page.SheetProperties.Size.Height;
    }
}
