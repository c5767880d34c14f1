using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Math.QuadTree;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;

namespace Melnotro.Designer.SdDrawing.Interfaces.Rendering.Snaps
{
    /// <summary>
    /// Snap lookup and transformation shared by the two snap target modes, simple linear lists and
    /// quad tree partitioning.
    /// </summary>
    public interface IDrawingSnappingService
    {
        /// <summary>
        /// Create a copy of the given snap, instantiate the copy with local coordinates transform and group instance. 
        /// The copy is instantiated in the origin of <paramref name="groupInstance"/> owner coordinates. Subsequent GroupTransformCache usage limits performance penalty while using linked group instance transform serially.
        /// </summary>
        DrawingSnapPrimitive InstantiateSnap(DrawingSnapGroupInstance groupInstance, DrawingSnapPrimitive snap, Dictionary<DrawingSnapGroupInstance, GeneralTransform> groupTransformCache = null);

        /// <summary>
        /// Search closest snap in the tree, containing snaps with their bounds. If there is a snap with closer distance on snap bounds to the contentPoint, that snap is used.
        /// Note that closeness on snap actual points is not taken into account. This is because some snaps like AreaSnap / AreaCentriodSnaps do not have any points to provide, while still needed to be snapped to.
        /// </summary>
        DrawingSnapPrimitive GetClosestSnapForPartitioningTreeMode(QuadTree<DrawingSnapGroupInstance> tree, Point contentPoint, double snapDistance, Func<DrawingSnapPrimitive, bool> snapFilter, out double actualDistance);

        /// <summary>
        /// Search closest snap in the given collection. If there is a snap with closer distance on snap points to the contentPoint, that snap is used.
        /// </summary>
        DrawingSnapPrimitive GetClosestSnapForSimpleMode(IEnumerable<DrawingSnapPrimitive> snaps, Point contentPoint, double snapDistance, Func<DrawingSnapPrimitive, bool> snapFilter, out double actualDistance);

        /// <summary>
        /// Creates the snap moved through an arbitrary point mapping, so one snap definition can be
        /// reused under different placements.
        /// </summary>
        DrawingSnapPrimitive TransformSnap(DrawingSnapPrimitive snap, Func<Point, Point> transformFunction);

        /// <summary>
        /// Snap ids carry enough to recover the group instance they came from; callers rely on that
        /// to map a hit snap back to its group.
        /// </summary>
        string GetGroupInstanceIdBySnapId(string snapId);
    }
}
