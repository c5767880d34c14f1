/*
 * Converts source board geometry into primitives on a target board for a PCB import: it turns a
 * trace end that carries a fillet into teardrop tracks, arcs or a filled region, and it sorts
 * footprint padstacks by the pads on their connected signal layers. Both teardrop builders follow
 * one pattern. They place an intermediate point at the fillet length from the start point, emit a
 * plain track for the rest of the segment unless the far end has its own fillet, and then build
 * teardrop geometry between the start point and that intermediate point. Region teardrops are also
 * added to the Teardrops list when a subclass has set one. Spatial queries go through a board
 * iterator that is destroyed in a finally block, and subclasses supply the board, the via test and
 * how primitives are imported and placed into containers.
 */
using Melnotro;
using Melnotro.POLib;
using CRLib.PCB;
using PCB;
using System;
using System.Collections.Generic;
using System.Linq;
using IPCB_Board = RT_PCB.IPCB_Board;
using IPCB_BoardHelper = global::PCB.IPCB_BoardHelper;
using IPCB_DifferentialPair = RT_PCB.IPCB_DifferentialPair;
using IPCB_Group = RT_PCB.IPCB_Group;
using IPCB_LibComponent = RT_PCB.IPCB_LibComponent;
using IPCB_Primitive = RT_PCB.IPCB_Primitive;
using Pt = CRLib.PCB.Pt;
using TObjectSet = global::PCB.TObjectSet;
using Vertex = CRLib.PCB.Vertex;
using CoordPoint = CRLib.CoordPoint;

namespace SDKImporter.Zuken.CR5000.PCB
{
    abstract internal partial class PCBDocumentImporter : DocumentImporter
    {
        private IPCB_LayerStack_V7 layerStack;
        private V7_Layer lastMechanicalLayer;
        private int progressCurrent = 0;
        private int progressMax = 0;
        private const int MinimalPadRadius = 1000;

        protected abstract bool IsPadstackIsVia(PCBPadstack padstack);
        protected abstract bool ImportPrimitive(IPCB_Primitive pcbContainer, PCBPrimitive primitive, ILogSection logSection);        
        /// <summary>
        /// The converted primitive is passed together with its source primitive and an optional
        /// net, which defaults to null when the caller has none.
        /// </summary>
        protected abstract void AddPrimitiveToContainer(IPCB_Primitive melnotroContainer, IPCB_Primitive melnotroPrimitive, PCBPrimitive zukenPrimitive, PCBNet primitiveNet = null);
        
        /// <summary>
        /// Collects the regions made by the region teardrop builder. While it is null, region
        /// teardrops are still returned to the caller but are not recorded here.
        /// </summary>
        protected List<IPCB_Region> Teardrops { get; set; }

        /// <summary>
        /// Calls func once for each board object of the requested kinds that touches the given
        /// point, in the iterator's order. The search covers one layer, or every layer when layer
        /// is null. The point is first converted to board coordinates so that the area filter works
        /// in the board's own units.
        /// </summary>
        private void IterateSpatial(Pt point, TObjectSet objects, V7_Layer? layer, IteratePrimitivesDelegate func)
        {
            int xCoord = MelnotroCoordX(point.X);
            int yCoord = MelnotroCoordY(point.Y);

            IPCB_SpatialIterator it = IPCB_BoardHelper.SpatialIterator_Create(MelnotroBoard);
            try
            {
                // Using equal corners makes a zero-size rectangle, so the query returns only
                // objects that overlap this exact point.
                it.AddFilter_Area(xCoord, yCoord, xCoord, yCoord);

                if (layer != null)
                {
                    // Starting from an empty set and including only the requested layer keeps
                    // objects on every other layer out of the results.
                    IPCB_LayerSet layerSet = IPCB_LayerSetUtilsHelper.EmptySet(IPCB_ServerInterfaceHelper.LayerSet(GlobalVars.PCBServer));
                    layerSet.Include(layer);
                    it.AddFilter_LayerSet(layerSet);
                }
                else
                {
                    it.AddFilter_LayerSet(PCBConstant.V6AllLayersSet);
                }

                it.AddFilter_ObjectSet(objects);

                // The iterator yields objects until NextPCBObject returns null, so a point with no
                // matching objects never calls func.
                IPCB_Primitive pcbPrimitive = it.FirstPCBObject();

                while (pcbPrimitive != null)
                {
                    func(pcbPrimitive);

                    pcbPrimitive = it.NextPCBObject();
                }
            }
            finally
            {
                // Because this runs in finally, the iterator is released even when func throws. It
                // is passed by ref so the helper can update the caller's reference.
                IPCB_BoardHelper.SpatialIterator_Destroy(MelnotroBoard, ref it);
            }
        }

        protected abstract IPCB_Board MelnotroBoard
        {
            get;
        }

        /// <summary>
        /// Builds a teardrop from separate strokes flagged as teardrop. pointBegin must carry a
        /// fillet with Length, FilletWidth and Width set, because the nullable values are read with
        /// the null-forgiving operator. Two circles, one around the intermediate point and one
        /// around pointBegin, meet in up to two points, and each side gets one flank stroke. When
        /// the circles meet in fewer than two points, only the continuation track, if there is one,
        /// is returned.
        /// </summary>
        private List<IPCB_Primitive> CreateTeardropsPCBPrimitives(Pt pointBegin, Pt pointEnd, double? width, V7_Layer melnotroLayer)
        {
            List<IPCB_Primitive> outputPrimitives = new List<IPCB_Primitive>();

            Pt pointIntermediate = Common.Geometry.GeometryUtils.GetPointOnSegment(pointBegin, pointEnd, pointBegin.Fillet.Length!.Value);
            // The continuation track runs from the intermediate point to pointEnd at the segment's
            // own width. It is skipped when the fillet already reaches pointEnd, and also when
            // pointEnd has its own fillet, because that end builds its own part.
            if (!pointIntermediate.Point.Equals(pointEnd.Point) && pointEnd.Fillet == null)
            {
                var trackPrimitive = CreateTrackPCBPrimitive(pointIntermediate, pointEnd, width, melnotroLayer);
                outputPrimitives.Add(trackPrimitive);
            }

            if (pointBegin.Fillet.Type == FilletType.CURVED)
            {
                Pt pointIntersection1, pointIntersection2;
                // For curved fillets, both circles use FilletWidth as their radius.
                int intersectionCount = Common.Geometry.GeometryUtils.GetPossibleIntersectionOfTwoCircles(pointIntermediate, pointBegin.Fillet.FilletWidth!.Value, pointBegin, pointBegin.Fillet.FilletWidth!.Value, out pointIntersection1, out pointIntersection2);

                if (intersectionCount == 2)
                {
                    double halfWidth = pointBegin.Fillet.Width!.Value / 2d;

                    // Each flank endpoint is moved halfWidth from its intersection toward
                    // pointBegin. A flank is skipped when this returns null or lands on the
                    // intermediate point, since that would give a zero-length primitive.
                    Pt pointFirstIntersection = Common.Geometry.GeometryUtils.GetPointOnSegment(pointIntersection1, pointBegin, halfWidth);
                    if (pointFirstIntersection != null && !pointIntermediate.Point.Equals(pointFirstIntersection.Point))
                    {
                        Arc arc = CreateArcFromFillet(pointBegin, pointIntermediate, pointFirstIntersection);
                        // The flanks at the first and second intersections get opposite arc
                        // directions, clockwise here and counterclockwise below.
                        arc.Direction = ArcDirection.CW;
                        var arcPrimitive = CreateArcPCBPrimitive(arc, pointBegin.Fillet.Width!.Value, melnotroLayer);
                        arcPrimitive.SetState_TearDrop(true);
                        outputPrimitives.Add(arcPrimitive);
                    }

                    Pt pointSecondIntersection = Common.Geometry.GeometryUtils.GetPointOnSegment(pointIntersection2, pointBegin, halfWidth);
                    if (pointSecondIntersection != null && !pointIntermediate.Point.Equals(pointSecondIntersection.Point))
                    {
                        Arc arc = CreateArcFromFillet(pointBegin, pointIntermediate, pointSecondIntersection);
                        arc.Direction = ArcDirection.CCW;
                        var arcPrimitive = CreateArcPCBPrimitive(arc, pointBegin.Fillet.Width!.Value, melnotroLayer);
                        arcPrimitive.SetState_TearDrop(true);
                        outputPrimitives.Add(arcPrimitive);
                    }
                }
            }
            else
            {
                // Straight fillets intersect a circle of radius Length around the intermediate
                // point with a circle of radius FilletWidth around pointBegin. Each adjusted
                // intersection is then joined to the intermediate point by a straight track.
                Pt pointIntersection1, pointIntersection2;
                int intersectionCount = Common.Geometry.GeometryUtils.GetPossibleIntersectionOfTwoCircles(pointIntermediate, pointBegin.Fillet.Length!.Value, pointBegin, pointBegin.Fillet.FilletWidth!.Value, out pointIntersection1, out pointIntersection2);

                if (intersectionCount == 2)
                {
                    double halfWidth = pointBegin.Fillet.Width!.Value / 2d;

                    Pt pointFirstIntersection = Common.Geometry.GeometryUtils.GetPointOnSegment(pointIntersection1, pointBegin, halfWidth);
                    if (pointFirstIntersection != null && !pointIntermediate.Point.Equals(pointFirstIntersection.Point))
                    {
                        var trackPrimitive = CreateTrackPCBPrimitive(pointIntermediate, pointFirstIntersection, pointBegin.Fillet.Width!.Value, melnotroLayer);
                        trackPrimitive.SetState_TearDrop(true);
                        outputPrimitives.Add(trackPrimitive);
                    }

                    Pt pointSecondIntersection = Common.Geometry.GeometryUtils.GetPointOnSegment(pointIntersection2, pointBegin, halfWidth);
                    if (pointSecondIntersection != null && !pointIntermediate.Point.Equals(pointSecondIntersection.Point))
                    {
                        var trackPrimitive = CreateTrackPCBPrimitive(pointIntermediate, pointSecondIntersection, pointBegin.Fillet.Width!.Value, melnotroLayer);
                        trackPrimitive.SetState_TearDrop(true);
                        outputPrimitives.Add(trackPrimitive);
                    }
                }
            }

            return outputPrimitives;
        }

        /// <summary>
        /// Builds the teardrop as one filled outline instead of separate strokes. It first adds the
        /// same continuation track as the stroke builder. It then derives corner points around
        /// pointBegin from the fillet's Width, Length and FilletWidth, assembles a counterclockwise
        /// surface of points and arcs, and converts that surface into regions. Curved fillets join
        /// the corners with fillet arcs, and straight fillets join the same corners with straight
        /// edges.
        /// </summary>
        private List<IPCB_Primitive> CreateTeardropPCBRegion(Pt pointBegin, Pt pointEnd, double? width, V7_Layer melnotroLayer)
        {
            List<IPCB_Primitive> outputPrimitives = new List<IPCB_Primitive>();

            Pt pointIntermediate = Common.Geometry.GeometryUtils.GetPointOnSegment(pointBegin, pointEnd, pointBegin.Fillet.Length!.Value);
            if (!pointIntermediate.Point.Equals(pointEnd.Point) && pointEnd.Fillet == null)
            {
                var trackPrimitive = CreateTrackPCBPrimitive(pointIntermediate, pointEnd, width, melnotroLayer);
                outputPrimitives.Add(trackPrimitive);
            }

            double padWidth = pointBegin.Fillet.Width!.Value;
            double trackWidth = pointBegin.Fillet.Length!.Value;
            double filletWidth = pointBegin.Fillet.FilletWidth!.Value;

            // pointPadFillOut lies FilletWidth minus half the pad width from pointBegin toward the
            // intermediate point. The perpendiculars of length FilletWidth at this point form a
            // cross segment, which is later tested against the outline's side tracks.
            Pt pointPadFillOut = Common.Geometry.GeometryUtils.GetPointOnSegment(pointBegin, pointIntermediate, filletWidth - padWidth / 2d);
            Pt pointLeftPerpendicularInPadFillOut = Common.Geometry.GeometryUtils.GetLeftPerpendicularInPoint(pointBegin, pointPadFillOut, filletWidth);
            Pt pointRightPerpendicularInPadFillOut = Common.Geometry.GeometryUtils.GetRightPerpendicularInPoint(pointBegin, pointPadFillOut, filletWidth);

            Surface surface = new Surface();

            // WARNING!!! Counterclockwise order of vertexes !!!

            Pt pointIntermediateRightPerpendicularInPointBegin = Common.Geometry.GeometryUtils.GetRightPerpendicularInPoint(pointBegin, pointIntermediate, padWidth / 2d);
            Pt pointIntermediateLeftPerpendicularInPointBegin = Common.Geometry.GeometryUtils.GetLeftPerpendicularInPoint(pointBegin, pointIntermediate, padWidth / 2d);
            // The inner root and square cancel, so a = sqrt((padWidth/2)^2 + trackWidth^2 -
            // filletWidth^2). For example, padWidth 20, trackWidth 30 and filletWidth 15 give
            // sqrt(100 + 900 - 225) = sqrt(775), about 27.84. The sum must not drop below
            // filletWidth^2, or the result is not a real number.
            double a = Math.Sqrt(Math.Pow(Math.Sqrt(Math.Pow(padWidth / 2d, 2) + Math.Pow(trackWidth, 2)), 2) - Math.Pow(filletWidth, 2));
            // The shoulder points come from circles of radius a around the side points at
            // pointBegin and a circle of radius FilletWidth around pointBegin. The right
            // intersection is taken around the left side point, and the left intersection around
            // the right side point.
            Pt pointRightIntersectionOfCirclesAroundPointRightPerpendicularInPointBeginAndPointBegin = Common.Geometry.GeometryUtils.GetRightIntersectionOfTwoCircles(pointIntermediateLeftPerpendicularInPointBegin, a, pointBegin, filletWidth);
            Pt pointLeftIntersectionOfCirclesAroundPointLeftPerpendicularInPointBeginAndPointBegin = Common.Geometry.GeometryUtils.GetLeftIntersectionOfTwoCircles(pointIntermediateRightPerpendicularInPointBegin, a, pointBegin, filletWidth);

            Pt pointOnRightSideRawOfUnionFirstArgument = pointRightIntersectionOfCirclesAroundPointRightPerpendicularInPointBeginAndPointBegin;
            // From each shoulder, a perpendicular of length padWidth marks the far end of that
            // side's cap. The points halfway along, found next, are the centres of the cap arcs of
            // radius padWidth/2.
            Pt pointLeftPerpendicularInPointRight = Common.Geometry.GeometryUtils.GetLeftPerpendicularInPoint(pointIntermediateLeftPerpendicularInPointBegin, pointOnRightSideRawOfUnionFirstArgument, padWidth);
            Pt pointRightPerpendicularInPointLeft = Common.Geometry.GeometryUtils.GetRightPerpendicularInPoint(pointIntermediateRightPerpendicularInPointBegin, pointLeftIntersectionOfCirclesAroundPointLeftPerpendicularInPointBeginAndPointBegin, padWidth);
            Pt pointOnLeftSideRawOfUnionFirstArgument = pointLeftIntersectionOfCirclesAroundPointLeftPerpendicularInPointBeginAndPointBegin;

            var pointMiddleRightArc = Common.Geometry.GeometryUtils.GetPointOnSegment(pointOnRightSideRawOfUnionFirstArgument, pointLeftPerpendicularInPointRight, padWidth / 2d);
            var pointMiddleLeftArc = Common.Geometry.GeometryUtils.GetPointOnSegment(pointRightPerpendicularInPointLeft, pointOnLeftSideRawOfUnionFirstArgument, padWidth / 2d);

            // When the two cap circles meet, their right intersection becomes the shared end of
            // both cap arcs. Otherwise each arc spans its whole side, and the gap between the arcs
            // is closed with extra points.
            Pt pointIntersection = Common.Geometry.GeometryUtils.GetRightIntersectionOfTwoCircles(pointMiddleRightArc, padWidth / 2d, pointMiddleLeftArc, padWidth / 2d);

            Pt pointIntersectionTracks = null,
                pointRightBeginOfRightArc = null;

            Arc arcRight;
            Arc arcLeft;

            if (pointIntersection == null)
            {
                arcRight = new Arc();
                arcRight.Begin = pointOnRightSideRawOfUnionFirstArgument;
                arcRight.End = pointLeftPerpendicularInPointRight;
                arcRight.R = padWidth / 2d;
                arcRight.PhysicalCenter = new CoordPoint(pointMiddleRightArc.X, pointMiddleRightArc.Y);
                arcRight.Direction = ArcDirection.CCW;

                arcLeft = new Arc();
                arcLeft.Begin = pointRightPerpendicularInPointLeft;
                arcLeft.End = pointOnLeftSideRawOfUnionFirstArgument;
                arcLeft.R = padWidth / 2d;
                arcLeft.PhysicalCenter = new CoordPoint(pointMiddleLeftArc.X, pointMiddleLeftArc.Y);
                arcLeft.Direction = ArcDirection.CCW;

                // Points one track width out from each cap's outer end define the side lines that
                // are tested against the cross segment at pointPadFillOut.
                Pt pointBeginTrackFirst = Common.Geometry.GeometryUtils.GetLeftPerpendicularInPoint(pointOnRightSideRawOfUnionFirstArgument, pointLeftPerpendicularInPointRight, trackWidth);
                Pt pointEndTrackSecond = Common.Geometry.GeometryUtils.GetRightPerpendicularInPoint(pointOnLeftSideRawOfUnionFirstArgument, pointRightPerpendicularInPointLeft, trackWidth);
                pointIntersectionTracks = Common.Geometry.GeometryUtils.GetIntersectionOfTwoSegments(pointLeftPerpendicularInPadFillOut, pointRightPerpendicularInPadFillOut, pointBeginTrackFirst, pointLeftPerpendicularInPointRight);

                if (pointIntersectionTracks == null)
                {
                    double distance = Common.Geometry.GeometryUtils.GetDistanceBetweenPoints(pointRightPerpendicularInPadFillOut, pointIntersectionTracks);
                    double distanceFirst = Common.Geometry.GeometryUtils.GetDistanceBetweenPoints(pointLeftPerpendicularInPadFillOut, pointIntersectionTracks);

                    if (distance < distanceFirst)
                    {
                        pointIntersectionTracks = Common.Geometry.GeometryUtils.GetIntersectionOfTwoSegments(pointEndTrackSecond, pointRightPerpendicularInPointLeft, pointBeginTrackFirst, pointLeftPerpendicularInPointRight);
                    }
                }
                else
                {
                    // When a side line crosses the cross segment, the crossing's distance from
                    // pointPadFillOut is mirrored onto the right side with a perpendicular at
                    // pointPadFillOut. At zero distance the crossing itself is reused.
                    double distance = Common.Geometry.GeometryUtils.GetDistanceBetweenPoints(pointIntersectionTracks, pointPadFillOut);

                    if (distance > 0)
                    {
                        pointRightBeginOfRightArc = Common.Geometry.GeometryUtils.GetRightPerpendicularInPoint(pointBegin, pointPadFillOut, distance);
                    }
                    else
                    {
                        pointRightBeginOfRightArc = pointIntersectionTracks;
                    }
                }
            }
            else
            {
                arcRight = new Arc();
                arcRight.Begin = pointOnRightSideRawOfUnionFirstArgument;
                arcRight.End = pointIntersection;
                arcRight.R = padWidth / 2d;
                arcRight.PhysicalCenter = new CoordPoint(pointMiddleRightArc.X, pointMiddleRightArc.Y);
                arcRight.Direction = ArcDirection.CCW;

                arcLeft = new Arc();
                arcLeft.Begin = pointIntersection;
                arcLeft.End = pointOnLeftSideRawOfUnionFirstArgument;
                arcLeft.R = padWidth / 2d;
                arcLeft.PhysicalCenter = new CoordPoint(pointMiddleLeftArc.X, pointMiddleLeftArc.Y);
                arcLeft.Direction = ArcDirection.CCW;
            }

            // The curved outline runs through the two side points, then a clockwise fillet arc to
            // the right shoulder and the right cap. Next come the optional counterclockwise arcs
            // that bridge the caps, then the left cap, and finally a clockwise arc back to the
            // start.
            if (pointBegin.Fillet.Type == FilletType.CURVED)
            {
                surface.Shape.Vertices.Add(pointIntermediateRightPerpendicularInPointBegin);
                surface.Shape.Vertices.Add(pointIntermediateLeftPerpendicularInPointBegin);

                Arc arc = CreateArcFromFillet(pointBegin, pointIntermediateLeftPerpendicularInPointBegin, pointOnRightSideRawOfUnionFirstArgument);
                arc.Direction = ArcDirection.CW;
                surface.Shape.Vertices.Add(arc);

                surface.Shape.Vertices.Add(arcRight);

                if (pointIntersectionTracks != null)
                {
                    arc = CreateArcFromFillet(pointBegin, pointLeftPerpendicularInPointRight, pointIntersectionTracks);
                    arc.Direction = ArcDirection.CCW;
                    surface.Shape.Vertices.Add(arc);
                }

                if (pointRightBeginOfRightArc != null)
                {
                    arc = CreateArcFromFillet(pointBegin, pointRightBeginOfRightArc, pointRightPerpendicularInPointLeft);
                    arc.Direction = ArcDirection.CCW;
                    surface.Shape.Vertices.Add(arc);
                }

                surface.Shape.Vertices.Add(arcLeft);

                arc = CreateArcFromFillet(pointBegin, pointOnLeftSideRawOfUnionFirstArgument, pointIntermediateRightPerpendicularInPointBegin);
                arc.Direction = ArcDirection.CW;
                surface.Shape.Vertices.Add(arc);
            }
            else
            {
                // The straight outline visits the same corners in the same order but joins them
                // with straight edges. Only the two cap arcs stay curved.
                surface.Shape.Vertices.Add(pointIntermediateRightPerpendicularInPointBegin);
                surface.Shape.Vertices.Add(pointIntermediateLeftPerpendicularInPointBegin);
                surface.Shape.Vertices.Add(pointOnRightSideRawOfUnionFirstArgument);
                surface.Shape.Vertices.Add(arcRight);
                surface.Shape.Vertices.Add(pointLeftPerpendicularInPointRight);

                if (pointIntersectionTracks != null)
                {
                    surface.Shape.Vertices.Add(pointIntersectionTracks);
                }

                if (pointRightBeginOfRightArc != null)
                {
                    surface.Shape.Vertices.Add(pointRightBeginOfRightArc);
                }

                surface.Shape.Vertices.Add(pointRightPerpendicularInPointLeft);
                surface.Shape.Vertices.Add(arcLeft);
                surface.Shape.Vertices.Add(pointOnLeftSideRawOfUnionFirstArgument);
            }

            var regionPrimitives = new List<IPCB_Primitive>();

            CreateSurfacePCBPrimitivesAsRegions(surface, melnotroLayer, regionPrimitives, false);

            // Only results that are regions are recorded, and only when a Teardrops list exists.
            // Any other primitive types are still returned.
            if (Teardrops != null)
            {
                foreach (var primitive in regionPrimitives)
                {
                    if (primitive is IPCB_Region)
                    {
                        Teardrops.Add(primitive as IPCB_Region);
                    }
                }
            }

            outputPrimitives.AddRange(regionPrimitives);

            return outputPrimitives;
        }

        /// <summary>
        /// Makes an arc from pointBegin to pointEnd with the fillet Length of pointFilletOrigin as
        /// its radius. Of the two centres that lie that far from both ends, it keeps the one
        /// farther from the fillet origin, and callers set the direction afterward. For example,
        /// begin (0,0), end (2,0), R 2 and origin (1,-5) give the centres (1,±1.732). Their
        /// distances to the origin are 6.732 and 3.268, so (1,1.732) is kept.
        /// </summary>
        private Arc CreateArcFromFillet(Pt pointFilletOrigin, Pt pointBegin, Pt pointEnd)
        {
            double filletRadius = pointFilletOrigin.Fillet.Length!.Value;

            Arc fillet = new Arc();
            fillet.Begin = pointBegin;
            fillet.End = pointEnd;
            fillet.R = filletRadius;

            Pt intersection1;
            Pt intersection2;
            Common.Geometry.GeometryUtils.GetPossibleIntersectionOfTwoCircles(pointBegin, filletRadius, pointEnd, filletRadius, out intersection1, out intersection2);

            double distanceFirst = Common.Geometry.GeometryUtils.GetDistanceBetweenPoints(intersection1, pointFilletOrigin);
            double distanceSecond = Common.Geometry.GeometryUtils.GetDistanceBetweenPoints(intersection2, pointFilletOrigin);

            // When both distances are equal, the second intersection is used.
            if (distanceFirst > distanceSecond)
            {
                fillet.PhysicalCenter = new CoordPoint(intersection1.X, intersection1.Y);
            }
            else
            {
                fillet.PhysicalCenter = new CoordPoint(intersection2.X, intersection2.Y);
            }

            return fillet;
        }

        /// <summary>
        /// Returns true when each connected pad on a mapped signal layer has exactly one
        /// convertible shape and all of those shapes match the first one found in type and shape.
        /// Unconnected pads, unmapped layers and non-signal layers are ignored, so a padstack with
        /// no such pads also returns true.
        /// </summary>
        private bool IsSimplePadstack(PCBFootprintPadstack footprintPadstack)
        {
            Geometry frequentGeometry = null;

            foreach (var connectStatus in footprintPadstack.PadSet)
            {
                if (connectStatus.ConnectStatus == PadstackLayerConnectStatus.CONNECT)
                {
                    V7_Layer melnotroLayer;

                    // The layer test only passes when the source layer maps to a target layer and
                    // that layer is a signal layer.
                    if (MelnotroLayerByZukenLayer(connectStatus.Layer, out melnotroLayer) &&
                        new V7_Layer(melnotroLayer).IsSignalLayer())
                    {
                        if (connectStatus.Pad.GeometryList.Count > 1)
                        {
                            return false;
                        }

                        // First throws InvalidOperationException when a qualifying pad has an
                        // empty geometry list.
                        Geometry geometry = connectStatus.Pad.GeometryList.First();

                        if (!IsGeometryConvertible(geometry))
                        {
                            return false;
                        }

                        // The first qualifying shape becomes the reference, and comparing it with
                        // itself always passes.
                        if (frequentGeometry == null)
                        {
                            frequentGeometry = geometry;
                        }

                        if (geometry.GetType() != frequentGeometry.GetType() || !geometry.ShapeEquals(frequentGeometry))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Runs the same per-pad checks as the simple-padstack test but without requiring the
        /// shapes to match, so any padstack that passes that test also passes this one.
        /// </summary>
        private bool IsStandardPadstack(PCBFootprintPadstack footprintPadstack)
        {
            foreach (var connectStatus in footprintPadstack.PadSet)
            {
                if (connectStatus.ConnectStatus == PadstackLayerConnectStatus.CONNECT)
                {
                    V7_Layer melnotroLayer;

                    if (MelnotroLayerByZukenLayer(connectStatus.Layer, out melnotroLayer) &&
                        new V7_Layer(melnotroLayer).IsSignalLayer())
                    {
                        if (connectStatus.Pad.GeometryList.Count > 1)
                        {
                            return false;
                        }

                        Geometry geometry = connectStatus.Pad.GeometryList.First();

                        if (!IsGeometryConvertible(geometry))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Accepts circles, rectangles and oblongs placed at the origin, and also any four-point
        /// surface whose edges alternate between horizontal and vertical, which makes it an
        /// axis-aligned rectangle.
        /// </summary>
        private bool IsGeometryConvertible(Geometry geometry)
        {
            bool simpleGeometry = true;

            if (!(geometry is Circle) && !(geometry is Rectangle) && !(geometry is Oblong))
            {
                simpleGeometry = false;
            }

            if (!geometry.Pt.ShapeEquals(new Pt(0, 0)))
            {
                simpleGeometry = false;
            }

            // This check overrides the earlier results for surfaces, so a qualifying four-point
            // surface passes wherever it is placed.
            if (geometry is Surface)
            {
                simpleGeometry = false;

                Surface surface = (Surface)geometry;

                if (surface.Shape.Vertices.Count == 4
                    && surface.Shape.Vertices[0] is Pt
                    && surface.Shape.Vertices[1] is Pt
                    && surface.Shape.Vertices[2] is Pt
                    && surface.Shape.Vertices[3] is Pt)
                {
                    Pt pt0 = (Pt)surface.Shape.Vertices[0];
                    Pt pt1 = (Pt)surface.Shape.Vertices[1];
                    Pt pt2 = (Pt)surface.Shape.Vertices[2];
                    Pt pt3 = (Pt)surface.Shape.Vertices[3];

                    // The first test covers outlines whose first edge is vertical, and the second
                    // covers outlines whose first edge is horizontal. For example,
                    // (0,0),(0,5),(3,5),(3,0) satisfies the first test.
                    if ((pt0.X == pt1.X && pt0.Y == pt3.Y && pt2.X == pt3.X && pt1.Y == pt2.Y)
                        || (pt0.Y == pt1.Y && pt0.X == pt3.X && pt2.Y == pt3.Y && pt1.X == pt2.X))
                    {
                        simpleGeometry = true;
                    }
                }
            }

            return simpleGeometry;
        }

        /// <summary>
        /// Returns true for any padstack with a hole. Otherwise it returns true only when at least
        /// two connected pads lie on mapped signal layers, and it stops at the second such pad.
        /// </summary>
        private bool IsMultilayerPadstack(PCBFootprintPadstack footprintPadstack)
        {
            if (footprintPadstack.Hole != null)
            {
                return true;
            }

            bool alreadyHaveSignalLayer = false;

            foreach (var connectStatus in footprintPadstack.PadSet)
            {
                if (connectStatus.ConnectStatus == PadstackLayerConnectStatus.CONNECT)
                {
                    V7_Layer melnotroLayer;

                    if(MelnotroLayerByZukenLayer(connectStatus.Layer, out melnotroLayer) && 
                        new V7_Layer(melnotroLayer).IsSignalLayer())
                    {
                        if(alreadyHaveSignalLayer)
                        {
                            return true;
                        }
                        
                        alreadyHaveSignalLayer = true;
                    }
                }
            }

            return false;
        }
    }
}
