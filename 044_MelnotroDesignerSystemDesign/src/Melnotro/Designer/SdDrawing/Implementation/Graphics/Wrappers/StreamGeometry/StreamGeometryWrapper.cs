/*
 * Base class and factory for figure builders that draw on the same target as a
 * DrawingContextWrapper. Create builds a WPF, PDF or geometry implementation, checking context
 * members in the same order as DrawingContextWrapper.Create, and then satisfies the result's
 * imports. A wrapper with a null RenderingContext is treated as a page-coordinate adapter. Its
 * geometry is then built on the adapter's real context and wrapped with the adapter's page
 * renderer. Callers add figures with BeginFigure, LineTo, ArcTo, AddEllipse or AddRectangle and
 * finish with Draw.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Infrastructure.Composition;

namespace Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.StreamGeometry;

public abstract class StreamGeometryWrapper
{
    public static StreamGeometryWrapper Create(Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext.DrawingContextWrapper wrapper, IComponentCompositionService componentCompositionService)
    {
        // A null context is taken to mean a page-coordinate adapter. Any other wrapper type here
        // makes the cast throw InvalidCastException.
        if (wrapper.RenderingContext == null)
        {
            PageCoordsAdapterDrawingContextWrapper pageCoordsAdapter = (PageCoordsAdapterDrawingContextWrapper)wrapper;
            // Only one level of adapter is unwrapped. The real context must itself carry a
            // RenderingContext.
            return new PageCoordsAdapterStreamGeometryWrapper(Create(pageCoordsAdapter.RealContext.RenderingContext, componentCompositionService), pageCoordsAdapter.PageRenderer);
        }

        return Create(wrapper.RenderingContext, componentCompositionService);
    }

    /// <summary>
    /// Uses the wrapper's own RenderingContext without unwrapping, and takes the page renderer from
    /// the caller.
    /// </summary>
    public static StreamGeometryWrapper CreateInPageCoords(Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext.DrawingContextWrapper wrapper, IDrawingPageRenderer pageRenderer, IComponentCompositionService componentCompositionService)
    {
        return CreateInPageCoords(wrapper.RenderingContext, pageRenderer, componentCompositionService);
    }

    public static StreamGeometryWrapper CreateInPageCoords(Melnotro.Designer.SdDrawing.Interfaces.Graphics.RenderingContext context, IDrawingPageRenderer pageRenderer, IComponentCompositionService componentCompositionService)
    {
        // Imports are satisfied on the inner wrapper by Create, but not on the page adapter built
        // here.
        return new PageCoordsAdapterStreamGeometryWrapper(Create(context, componentCompositionService), pageRenderer);
    }

    public static StreamGeometryWrapper Create(Melnotro.Designer.SdDrawing.Interfaces.Graphics.RenderingContext context, IComponentCompositionService componentCompositionService)
	{
		componentCompositionService.Resolve<IGraphicResourcesService>();
        StreamGeometryWrapper result;
        if (context.WpfDrawingContext != null)
        {
            result = new ScreenStreamGeometryWrapper(context.WpfDrawingContext);
        }
        else if (context.PdfDrawingContext != null)
        {
            result = new PdfStreamGeometryWrapper(context.PdfDrawingContext);
        }
		else if (context.GeometryContext != null)
		{
			result = new GeometryMakerStreamWrapper(context.GeometryContext);
		}
		else
        {
            throw new Exception();
        }

        // Fills [Import] fields, such as the graphic-resources and measurement services of the
        // screen and PDF wrappers. Those wrappers need these fields for Draw and for unit
        // conversion.
        componentCompositionService.SatisfyImportsOnce(result);
        return result;
    }

    /// <summary>
    /// Adds an open figure that goes top-left, top-right, bottom-right, bottom-left and back to
    /// top-left. Every edge is stroked, and the figure returns to its start explicitly instead of
    /// being closed.
    /// </summary>
    public void AddRectangle(Rect rect, bool isFilled)
    {
        BeginFigure(rect.TopLeft, isFilled, false);
        LineTo(rect.TopRight, true, false);
        LineTo(rect.BottomRight, true, false);
        LineTo(rect.BottomLeft, true, false);
        LineTo(rect.TopLeft, true, false);
    }

    public abstract void BeginFigure(Point startPoint, bool isFilled, bool isClosed);

    public abstract void LineTo(Point point, bool isStroked, bool isSmoothJoin);

    public abstract void ArcTo(Point point, double radius, bool isLargeArc, SweepDirection sweepDirection, bool isSmoothJoin = false);

    public abstract void AddEllipse(Point center, Size radius, bool isFilled = false);

    public abstract void Draw(LineStyle lineStyle, FillStyle fillStyle = null);
}
