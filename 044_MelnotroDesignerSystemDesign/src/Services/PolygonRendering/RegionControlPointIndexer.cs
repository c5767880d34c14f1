using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Services.PolygonRendering;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.Services.PolygonRendering
{
    /// <summary>
    /// Provides indexing services for dissecting vertex and edge control points on a region item.
    /// Vertex control points are evenly numerated on their indexes starting from index 0, while
    /// the edge control points are all odd numbered starting on index 1.
    /// </summary>
    [Export(typeof(IRegionControlPointIndexer))]
    public class RegionControlPointIndexer : IRegionControlPointIndexer
    {
        [Import]
        private IPolygonRenderingService polygonRenderingHelper;

        /// <summary>
        /// Each region owns 2 control points P(1,2,…n): an edge control point and a vertex control point.
        /// </summary>
        private const int ControlPointKinds = 2;

        /// <summary>
        /// Vertex control points starts on index 0.
        /// </summary>
        private const int VertexControlPointIndexStarts = 0;

        /// <summary>
        /// Edge control points starts on index 1.
        /// </summary>
        private const int EdgeControlPointIndexStarts = 1;

        /// <inheritdoc/>
        public bool IsVertexControlPoint(int index, RegionDocumentItem region)
        {
            // The region is not used; parity alone decides the kind.
            return index % ControlPointKinds == VertexControlPointIndexStarts;
        }

        /// <inheritdoc/>
        public bool IsEdgeControlPoint(int index, RegionDocumentItem region)
        {
            return index % ControlPointKinds == EdgeControlPointIndexStarts;
        }

        /// <inheritdoc/>
        public int GetSegmentIndex(RegionDocumentItem region, int controlPointIndex)
        {
            // Control points 2k and 2k+1 both belong to segment k. Example: index 5 gives segment
            // 2.
            var segmentIndex = controlPointIndex / ControlPointKinds;

            // equalises index when counting the ctrl point index of the last segment
            if (segmentIndex == region.NodesCount)
            {
                // Maps an index equal to the node count back to segment 0; this divides by
                // NodesCount, which is non-zero whenever the indexes are equal.
                segmentIndex = segmentIndex % region.NodesCount;
            }

            return segmentIndex;
        }

        /// <inheritdoc/>
        public IEnumerable<ControlPointData> EnumerateControlPoints(RegionDocumentItem region)
        {
            // A null region or null segment list yields no control points.
            if (region?.Segments == null)
            {
                yield break;
            }

            var index = 0;
            DrawingPolySegment prevSegment = null;
            DrawingPolySegment firstSegment = null;

            foreach (var segment in region.Segments)
            {
                if (prevSegment != null)
                {
                    // The edge point between two segments takes the odd index just before the
                    // later segment's vertex.
                    yield return GetEdgeControlPoint(prevSegment, segment, index++);
                }
                else
                {
                    firstSegment = segment;
                }

                yield return new ControlPointData
                {
                    Index = index++,
                    Location = segment.Point
                };

                prevSegment = segment;
            }

            // add the closing edge ctrl point
            if (prevSegment != null)
            {
                // The last edge runs from the final segment back to the first, so n segments yield
                // 2n points, indexes 0 to 2n - 1.
                yield return GetEdgeControlPoint(prevSegment, firstSegment, index++);
            }
        }

        private ControlPointData GetEdgeControlPoint(DrawingPolySegment previousSegment, DrawingPolySegment segment, int index)
        {
            Point middlePoint;

            // Only the previous segment's kind decides the shape of the edge.
            if (previousSegment.Kind == PolySegmentKind.Line)
            {
                middlePoint = PointHelper.MiddlePoint(previousSegment.Point, segment.Point);
            }
            else
            {
                // calc the arc middle point to place the ctrl point
                polygonRenderingHelper.GetArcPoints(previousSegment.Point, previousSegment.Center,
                    previousSegment.Angle1, previousSegment.Angle2, previousSegment.Radius, out var startPoint,
                    out var endPoint, out middlePoint);

                // Equal angles make the sweep 360, so the midpoint would be a full half turn away;
                // the arc start is used instead.
                if (previousSegment.Angle1 == previousSegment.Angle2)
                {
                    middlePoint = startPoint; // prevent a weird situation where the edge control point is placed in the middle of a circle
                }
            }

            return new ControlPointData
            {
                Index = index,
                Location = middlePoint
            };
        }
    }
}
