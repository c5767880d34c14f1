using System;
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.Services.PolygonRendering;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Region
{
    /// <summary>
    /// A region segment seen as an arc: whether it is one, its full (sweep) angle, and its end and
    /// middle points as the polygon renderer finds them.
    /// </summary>
    public class SegmentWrapper
    {
        private const double FullCircle = 360.0;
        private readonly IPolygonRenderingService polygonRenderingService;

        public SegmentWrapper(DrawingPolySegment segment, IPolygonRenderingService polygonRenderingService)
        {
            Segment = segment ?? throw new ArgumentNullException(nameof(segment));
            this.polygonRenderingService = polygonRenderingService;
        }

        public DrawingPolySegment Segment { get; }

        public bool IsArc => Segment.Kind == PolySegmentKind.Arc;

        /// <summary>
        /// The angle the arc sweeps from its first to its second angle, counter-clockwise, in
        /// (0, 360] as the polygon renderer folds it (equal angles are the full circle); 0 for a
        /// line segment.
        /// </summary>
        public double ArcFullAngle
        {
            get
            {
                if (!IsArc)
                    return 0;

                double sweep = (Segment.Angle2 - Segment.Angle1) % FullCircle;
                if (sweep <= 0)
                    sweep += FullCircle;
                return sweep;
            }
        }

        /// <summary>
        /// The arc's end nearer the segment's point, its other end, and the point halfway along it.
        /// Needs the rendering service; a line segment gives its point for all three.
        /// </summary>
        public void GetArcPoints(out Point startPoint, out Point endPoint, out Point middlePoint)
        {
            if (!IsArc)
            {
                startPoint = endPoint = middlePoint = Segment.Point;
                return;
            }

            if (polygonRenderingService is null)
                throw new InvalidOperationException("The segment's arc points need the polygon rendering service.");

            polygonRenderingService.GetArcPoints(Segment.Point, Segment.Center, Segment.Angle1, Segment.Angle2, Segment.Radius,
                out startPoint, out endPoint, out middlePoint);
        }
    }
}
