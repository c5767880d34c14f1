/*
 * Picks and builds the drawing target for a rendering context, and defines the drawing, transform
 * and clip operations that every target implements. Create checks the context's WPF, PDF and
 * geometry members in that order and builds the first one that is set. If none is set it throws.
 * It also records the context on the result, which the geometry factory reads later. The three
 * services are resolved on the first Create call and kept in static fields shared by every
 * wrapper. CreateInPageCoords builds a real target the same way and wraps it in a page-coordinate
 * adapter.
 */
using System;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.StreamGeometry;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Units;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using MediaColor = System.Windows.Media.Color;
using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;
using HorizontalAlignment = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.HorizontalAlignment;
using VerticalAlignment = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.VerticalAlignment;
using Point = System.Windows.Point;
using Rect = System.Windows.Rect;
using Size = System.Windows.Size;
using Melnotro.Infrastructure.Composition;

namespace Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;

public abstract class DrawingContextWrapper
{
    /// <summary>
    /// Filled lazily by the first Create call. Later calls reuse it even when they pass a different
    /// composition service.
    /// </summary>
    private static IGraphicResourcesService graphicResourcesService;

    private static ITextCachingService textCachingService;

    private static IMeasurementUnitsService measurementUnitsService;

    /// <summary>
    /// Only Create assigns this here. StreamGeometryWrapper.Create treats a null value as a
    /// page-coordinate adapter and casts the wrapper to one.
    /// </summary>
    public RenderingContext RenderingContext
    {
        get;
        protected set;
    }

    /// <summary>
    /// Building the inner target through Create resolves the static services first. Imports are
    /// then satisfied on the adapter only, because the inner wrapper takes its services through its
    /// constructor.
    /// </summary>
    public static PageCoordsAdapterDrawingContextWrapper CreateInPageCoords(SdDrawing.Interfaces.Graphics.RenderingContext context, IDrawingPageRenderer pageRenderer, IComponentCompositionService componentCompositionService)
    {
        PageCoordsAdapterDrawingContextWrapper pageCoordsAdapterDrawingContext = new PageCoordsAdapterDrawingContextWrapper(Create(context, componentCompositionService), pageRenderer);
        componentCompositionService.SatisfyImportsOnce(pageCoordsAdapterDrawingContext);
        return pageCoordsAdapterDrawingContext;
    }

    /// <summary>
    /// When several context members are set, WPF wins over PDF and PDF wins over geometry. A
    /// context with none of them set gets a plain Exception.
    /// </summary>
    public static DrawingContextWrapper Create(Melnotro.Designer.SdDrawing.Interfaces.Graphics.RenderingContext context, IComponentCompositionService componentCompositionService)
    {
        if (graphicResourcesService == null)
        {
            graphicResourcesService = componentCompositionService.Resolve<IGraphicResourcesService>();
        }

        if (textCachingService == null)
        {
            textCachingService = componentCompositionService.Resolve<ITextCachingService>();
        }

        if (measurementUnitsService == null)
        {
            measurementUnitsService = componentCompositionService.Resolve<IMeasurementUnitsService>();
        }

        DrawingContextWrapper result;
        if (context.WpfDrawingContext != null)
        {
            result = new ScreenDrawingContextWrapper(context.WpfDrawingContext, graphicResourcesService, textCachingService);
        }
        else if (context.PdfDrawingContext != null)
        {
            result = new PdfDrawingContextWrapper(context.PdfDrawingContext, graphicResourcesService, textCachingService, measurementUnitsService);
        }
        else if (context.GeometryContext != null)
        {
            result = new GeometryGroupContextWrapper(context.GeometryContext, textCachingService, true);
        }
		else
        {
            throw new Exception();
        }

        // Set after construction, so the concrete wrappers don't need the context in their
        // constructors. StreamGeometryWrapper.Create later reads it to build a geometry wrapper
        // for the same target.
        result.RenderingContext = context;
        return result;
    }

    /// <summary>
    /// Rotates about the origin of the current coordinate space by passing a centre of (0, 0) to
    /// the three-argument overload.
    /// </summary>
    public void PushRotateTransform(double angleInDegrees)
    {
        PushRotateTransform(angleInDegrees, 0.0, 0.0);
    }

    public abstract void DrawArc(Rect rect, double startAngle, double sweepAngle, LineStyle lineStyle, FillStyle fillStyle);

    public abstract void DrawLine(Point p1, Point p2, LineStyle lineStyle);

    public abstract void DrawRectangle(Rect rect, LineStyle lineStyle, FillStyle fillStyle);

    public abstract void DrawRoundedRectangle(Rect rect, Size radius, LineStyle lineStyle, FillStyle fillStyle);

    public abstract void DrawBitmap(Rect rect, Bitmap bitmap);

    public abstract void DrawGlyph(Rect rect, BaseGlyph glyph, LineStyle lineStyle, FillStyle fillStyle = null);

    public abstract void PushTransform(Transform transform);

    public abstract void PushRotateTransform(double angleInDegrees, double centerX, double centerY);

    public abstract void PushTranslateTransform(double x, double y);

    public abstract void PushScaleTransform(double x, double y);

    public abstract void PopTransform();

    public abstract void PushClip(StreamGeometryWrapper clip);

    public abstract void PopClip();

    /// <summary>
    /// With the defaults, the location is the text's top-left corner, and a null maximum puts no
    /// limit on width or height.
    /// </summary>
    public abstract void DrawText(string text, Point location, FontStyle font, MediaColor color, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, VerticalAlignment verticalAlignment = VerticalAlignment.Top,
        double? maxTextWidth = null, double? maxTextHeight = null
    );

    public abstract bool IsScreen
    {
        get;
    }
}
