/*
 * Presents the page control's GeometryMaker onto a WPF drawing context over a rectangle spanning
 * the control's full width and height. Nothing is drawn while no GeometryMaker is set.
 */
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Rendering;
using SharpDX.Mathematics.Interop;

namespace Melnotro.Designer.SystemDesign.Implementation.Rendering.Items;

internal class GeometryMakerRenderer : FrameworkElement
{
    private readonly DocumentPageControl pageControl;

    public GeometryMakerRenderer(DocumentPageControl pageControl)
    {
        this.pageControl = pageControl;
    }

    protected sealed override void OnRender(DrawingContext drawingContext)
    {
        if (pageControl.GeometryMaker == null)
            return;

        GeometryMaker.WpfGraphics graphics = new GeometryMaker.WpfGraphics(drawingContext);
        RawRectangleF rect = new RawRectangleF(0, 0, (float)pageControl.Width, (float)pageControl.Height);
        pageControl.GeometryMaker.Present(graphics, rect, 1f);
    }
}
