/*
 * Draws a circular arc, or a full circle, as an open stroke through a stream geometry wrapper. The
 * math service picks which of the two possible arcs passes through the given middle point.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.StreamGeometry;
using Melnotro.Designer.SystemDesign.Interfaces.Math;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Infrastructure.Composition;

namespace Melnotro.Designer.SystemDesign.Implementation.Rendering;

[Export(typeof(IArcRenderingHelper))]
public class ArcRenderingHelper : IArcRenderingHelper
{
    [Import]
    private IComponentCompositionService componentCompositionService;

    [Import]
    private IMathService mathService;

    public void DrawArc(DrawingContextWrapper context, LineStyle lineStyle, Point center, double radius, Point startPoint, Point middlePoint, Point endPoint)
    {
        var streamGeometry = StreamGeometryWrapper.Create(context, componentCompositionService);

        // Equal start and end points mean a full circle, drawn as an ellipse with both radii equal
        // to radius.
        if (startPoint == endPoint)
        {
            streamGeometry.AddEllipse(center, new Size(radius, radius));
        }
        else
        {
            var middlePointIsOnLeftSide = mathService.IsPointOnLeftSideOfLine(startPoint, endPoint, middlePoint);

            // The centre lies on the same side of the start–end chord as the middle point only
            // when the arc covers more than half the circle, so equal sides mean a large arc.
            var isLargeArc = mathService.IsPointOnLeftSideOfLine(startPoint, endPoint, center) == middlePointIsOnLeftSide;

            // The sweep is always clockwise, so when the middle point is on the left the endpoints
            // are swapped, making the clockwise sweep pass through it rather than along the other
            // arc.
            if (middlePointIsOnLeftSide)
            {
                var tempPoint = startPoint;
                startPoint = endPoint;
                endPoint = tempPoint;
            }

            streamGeometry.BeginFigure(startPoint, false, false);
            streamGeometry.ArcTo(endPoint, radius, isLargeArc, SweepDirection.Clockwise);
        }

        streamGeometry.Draw(lineStyle);
    }
}
