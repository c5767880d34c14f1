using System.Collections.Generic;
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.StreamGeometry;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;

namespace Melnotro.Designer.SystemDesign.Services.PolygonRendering
{
    /// <summary>
    /// Draws a region's outline from its segments and works out an arc segment's end and middle points.
    /// </summary>
    public interface IPolygonRenderingService
    {
        void GetArcPoints(Point startPoint, Point center, double angle1, double angle2, double radius, out Point startArcPoint, out Point endArcPoint, out Point middleArcPoint);

        void RenderPolySegments(StreamGeometryWrapper wrapper, IEnumerable<DrawingPolySegment> segments, bool isClosed);
    }
}
