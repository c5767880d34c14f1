/*
 * Runs union, intersection, difference, xor, expansion or rebuild over polygonal shapes by turning
 * them into contours of an integer-geometry set library and then back into shapes. The constructor
 * stores one or two lists of shapes, each tagged as outline or hole, and computes FOrigin, the
 * centre of their common bounding rectangle. Every operation passes FOrigin to SetOffset. Execute
 * picks Clip, Expand or Rebuild, and each of these builds sets through CollectShapes and
 * CreateIntContour and may inflate them by FExpandSourceShapes. It then runs the operation and
 * converts the resulting contours into PolygonalShape items through CollectClipResult and
 * CreatePolyShape, stored for ClipResult.
 */
using System;
using System.Collections.Generic;
using Melnotro.Pcb.Common;
using Melnotro.Pcb.DataModel.Wrappers;
using Basic;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Tools.PolyShapeClipper
{
    /// <summary>
    ///  Performs boolean operations, expansion and rebuilding of polygonal shapes
    /// </summary>
    internal sealed class PolyShapeClipJob
    {
        /// <summary>
        /// Pairs a shape with the flag that CollectShapes passes to AddOutlineOrHole, so the same
        /// shape type can stand for an outer boundary or a cut-out.
        /// </summary>
        public struct TShapeInfo
        {
            public IPCB_PolygonalShape Shape;
            public bool IsHole;

            public TShapeInfo(IPCB_PolygonalShape aShape,bool aIsHole)
            {
                Shape = aShape;
                IsHole = aIsHole;
            }
        }
        
        /// <summary>
        /// Ceiling on an arc's extent measured from FOrigin. CreateIntContour hands an arc to the
        /// builder only while centre plus or minus radius stays within this on both axes; otherwise
        /// it feeds the arc as a chain of straight segments.
        /// </summary>
        const int cCoordLimit = 0x1FFFFFFE; // 536 870 910

        //Properties
        /// <summary>
        /// Clip operation
        /// </summary>
        TClipOperation FClipOperation;
        /// <summary>
        /// List of IPolyShapeClipResultItem
        /// </summary>
        List<IPolyShapeClipResultItem> FClipResult;
        /// <summary>
        /// List of TShapeInfo
        /// </summary>
        List<TShapeInfo> FSetOfShapes1;
        /// <summary>
        /// List of TShapeInfo
        /// </summary>
        List<TShapeInfo> FSetOfShapes2;
        /// <summary>
        /// List of TShapeInfo
        /// </summary>
        List<TShapeInfo> FUnusedShapes;
        /// <summary>
        /// Center point of all source shapes
        /// </summary>
        TCoordPointWrapper FOrigin;
        /// <summary>
        /// Expand source shapes
        /// </summary>
        int FExpandSourceShapes;

        /// <summary>
        /// Obtains point from tail of a segment
        /// </summary>
        /// <param name="aSegment"></param>
        /// <returns></returns>
        static TAPNode GetNodeFromSegment(TPolySegment aSegment)
        {
            // Only the vertex is taken; a segment's centre, radius and angles are read separately
            // where arcs are handled.
            return new TAPNode(aSegment.vx, aSegment.vy);
        }

        /// <summary>
        /// Gives coordinates of average center of shapes
        /// </summary>
        TCoordPointWrapper GetCenterPointOfShapes()
        {
            // Both lists are merged so the origin covers every source shape; a null list is
            // skipped.
            List<TShapeInfo> xAllShapes = new List<TShapeInfo>();
            if (FSetOfShapes1 != null)
            {
                xAllShapes.AddRange(FSetOfShapes1);
            }

            if (FSetOfShapes2 != null)
            {
                xAllShapes.AddRange(FSetOfShapes2);
            }
            
            TCoordPointWrapper xResult;
            TCoordRectWrapper xRect = new TCoordRectWrapper();
            // When no shape reports a bounding rectangle, for example with both lists empty or
            // null, the origin falls back to (0, 0).
            if( BoundingRectOfShapes(xAllShapes, ref xRect))
            {
                xResult = xRect.CenterPoint();
            }
            else
            {
                xResult = TCoordPointWrapper.FactoryCreate(0, 0);
            }
            return xResult;
        }

        /// <summary>
        /// Collects IIntContour to fill IIntSet
        /// </summary>
        /// <param name="aIntSet"></param>
        /// <param name="aIntBuilder"></param>
        /// <param name="aSetOfShapes"></param>
        void CollectShapes(IIntSet aIntSet, IIntContourBuilder aIntBuilder, List<TShapeInfo> aSetOfShapes)
        {
            // One builder is reused for every shape; CreateIntContour clears it first, so each
            // contour starts empty.
            for (int i = 0, xCount = aSetOfShapes.Count; i < xCount; i++)
            {
                IIntTrajectory xIntContour = CreateIntContour(aIntBuilder, aSetOfShapes[i].Shape);
                aIntSet.AddOutlineOrHole(xIntContour, aSetOfShapes[i].IsHole);
            }
        }

        /// <summary>
        /// Collects results of a clip
        /// </summary>
        /// <param name="aIntSet"></param>
        /// <returns></returns>
        static List<IPolyShapeClipResultItem> CollectClipResult(IIntSet aIntSet, bool aRemoveRedundant)
        {
            // Walks the set with First and Next until a null contour comes back, producing one
            // result item per kept contour and carrying over each contour's hole flag.
            List<IPolyShapeClipResultItem> xList = new List<IPolyShapeClipResultItem>();

            IIntSetIterator xIterator = aIntSet.Iterator();

            IIntTrajectory xIntContour = xIterator.First();
            while (xIntContour != null)
            {
                PolygonalShape xShape = CreatePolyShape(xIntContour);
                // Only Expand asks for redundancy removal; a rejected shape is disposed here
                // because it never reaches the result list.
                if (aRemoveRedundant && IsRedundantShape(xShape))
                {
                    xShape?.Dispose();
                }
                else
                {
                    xList.Add(
                        PolyShapeClip_ClipResult.CreatePolyShapeClipResultItem(xShape, xIntContour.IsHole(), false));
                }
                xIntContour = xIterator.Next();
            }
            return xList;
        }

        /// <summary>
        /// Constructor for PolyShapeClipJob
        /// </summary>
        /// <param name="aClipOperation"></param>
        /// <param name="aSetOfShapes1"></param>
        /// <param name="aSetOfShapes2"></param>
        public PolyShapeClipJob(TClipOperation aClipOperation,List<TShapeInfo>aSetOfShapes1, List<TShapeInfo> aSetOfShapes2, int aExpandSourceShapes = 0)
        {
            // FOrigin is computed once here from the two lists, and Clip, Expand and Rebuild all
            // reuse it rather than recomputing it.
            FClipOperation = aClipOperation;
            FSetOfShapes1 = aSetOfShapes1;
            FSetOfShapes2 = aSetOfShapes2;
            FClipResult = null;
            FUnusedShapes = null;
            FOrigin = GetCenterPointOfShapes();
            // Expand uses this amount as its expansion, while Clip and Rebuild inflate their input
            // sets by it when it is nonzero.
            FExpandSourceShapes = aExpandSourceShapes;
        }

        /// <summary>
        /// Leaves every field at its default value, so FClipResult and both source lists are null.
        /// </summary>
        public PolyShapeClipJob()
        {
        }

        /// <summary>
        /// Performs a shape modification operation
        /// </summary>
        /// <remarks>Used to create ClipResult</remarks>
        /// <returns>True if ClipResult is not empty</returns>
        public bool Execute()
        {
            // clipExpand and clipRebuild have their own paths, and every other value goes to Clip,
            // which handles union, intersection, difference and xor. The result is false when the
            // chosen path produced no items, or in Clip and Rebuild when set 1 is empty.
            bool xResult;
            switch (FClipOperation)
            {
                case TClipOperation.clipExpand:
                    xResult = Expand();
                    break;
                case TClipOperation.clipRebuild:
                    xResult = Rebuild();
                    break;
                default:
                    xResult = Clip();
                    break;
            }
            return xResult;
        }

        bool Clip()
        {
            // An empty or null first set yields false without touching FClipResult, which then
            // stays null after the parameterized constructor.
            if(FSetOfShapes1 == null || FSetOfShapes1.Count == 0)
            {
                return false;
            }

            // A single shape with no second set needs no geometry work and is passed through as
            // one result item with its own hole flag.
            if (FSetOfShapes2 == null && FSetOfShapes1.Count == 1)
            {
                FClipResult = new List<IPolyShapeClipResultItem>();
                foreach(TShapeInfo xShapeInfo in FSetOfShapes1)
                {
                    FClipResult.Add(
                        PolyShapeClip_ClipResult.CreatePolyShapeClipResultItem(xShapeInfo.Shape, xShapeInfo.IsHole, false));
                }
                return true;
            }

            //Create an instance of the int Set Operation object
            IIntSetOperations intSetOp = IntGeomEntry.GetSetOperations();

            //Set shift value
            intSetOp.SetOffset(new Basic.TPoint { X = FOrigin.x, Y = FOrigin.y });

            // The builder belongs to intSetOp and is shared by both sets through the local
            // CreateSet function.
            IIntContourBuilder intBuilder = intSetOp.CreateContourBuilder();

            IIntSet CreateSet(List<TShapeInfo> aSetOfShapes)
            {
                IIntSet xResult = intSetOp.CreateEmptySet();
                CollectShapes(xResult, intBuilder, aSetOfShapes);
                if (FExpandSourceShapes != 0)
                {
                    xResult.Inflate(FExpandSourceShapes);
                }
                return xResult;
            }

            IIntSet intSet1 = CreateSet(FSetOfShapes1);
            // FSetOfShapes2 may be null here when set 1 holds more than one shape; it is then
            // treated as an empty set.
            IIntSet intSet2 = CreateSet(FSetOfShapes2 ?? new List<TShapeInfo>());

            // The result is read from intSet1 afterwards rather than from a return value, so each
            // call here leaves its output in the first set. An operation outside these four leaves
            // intSet1 as built.
            switch (FClipOperation)
            {
                case TClipOperation.clipUnion:
                    intSetOp.Union(intSet1, intSet2);
                    break;
                case TClipOperation.clipIntersection:
                    intSetOp.Intersection(intSet1, intSet2);
                    break;
                case TClipOperation.clipDifference:
                    intSetOp.Difference(intSet1, intSet2);
                    break;
                case TClipOperation.clipXor:
                    intSetOp.ExclusiveOr(intSet1, intSet2);
                    break;
            }

            // This shrink undoes the inflation applied to both input sets in CreateSet. With an
            // amount of 5000, both sets grow by 5000 before the operation and the result is shrunk
            // by 5000 after it.
            if (FExpandSourceShapes != 0)
            {
                intSet1.Inflate(-FExpandSourceShapes);
            }

            //Order the resulting set of contours.
            intSet1.OrderContours();

            // Redundancy removal is off here, so every contour of the result becomes an item.
            FClipResult = CollectClipResult(intSet1, false);
           
            return FClipResult.Count > 0;
        }

        bool Expand()
        {
            // With a zero amount there is nothing to inflate, so the source shapes are copied into
            // the result unchanged, each with its hole flag.
            if (FExpandSourceShapes != 0)
            {
                //Create an instance of the int Set Operation object
                IIntSetOperations intSetOp = IntGeomEntry.GetSetOperations();

                //Set shift value
                intSetOp.SetOffset(new Basic.TPoint { X = FOrigin.x, Y = FOrigin.y });

                IIntContourBuilder intBuilder = intSetOp.CreateContourBuilder();

                IIntSet intSet = intSetOp.CreateEmptySet();
                CollectShapes(intSet, intBuilder, FSetOfShapes1);

                intSet.Inflate(FExpandSourceShapes);

                // This is the only path that passes true, so shapes that IsRedundantShape rejects
                // are disposed instead of returned.
                FClipResult = CollectClipResult(intSet, true);
            }
            else
            {
                FClipResult = new List<IPolyShapeClipResultItem>();
                for (int i = 0, xCount = FSetOfShapes1.Count; i < xCount; i++)
                {
                    IPCB_PolygonalShape xShape = FSetOfShapes1[i].Shape;
                    FClipResult.Add(PolyShapeClip_ClipResult.CreatePolyShapeClipResultItem(xShape, FSetOfShapes1[i].IsHole, false));
                }
            }

            return FClipResult.Count > 0;
        }

        bool Rebuild()
        {
            // An empty first set returns false and leaves FClipResult as it was.
            if (FSetOfShapes1.Count<=0)
            {
                return false;
            }
                        
            //Create an instance of the int Set Operation object
            IIntSetOperations intSetOp = IntGeomEntry.GetSetOperations();

            //Set shift value
            intSetOp.SetOffset(new Basic.TPoint { X = FOrigin.x, Y = FOrigin.y });
            IIntContourBuilder intBuilder = intSetOp.CreateContourBuilder();
            IIntSet intSet = intSetOp.CreateEmptySet();
            CollectShapes(intSet, intBuilder, FSetOfShapes1);

            // Unlike in Clip, the inflated set is not shrunk back afterwards, so a nonzero amount
            // stays in the rebuilt output.
            if (FExpandSourceShapes != 0)
            {
                intSet.Inflate(FExpandSourceShapes);
            }

            //Remove holes and outlines of less size
            intSet.CleanUp();

            //Order the resulting set of contours.
            intSet.OrderContours();

            // Contours are collected after CleanUp and OrderContours, so the items follow the
            // order the set produced.
            FClipResult = CollectClipResult(intSet,false);

            return FClipResult.Count > 0;
        }
                
        /// <summary>
        /// Null until Execute takes a path that assigns it; the early false returns in Clip and
        /// Rebuild leave it unchanged.
        /// </summary>
        public List<IPolyShapeClipResultItem> ClipResult
        {
            get
            {
                return FClipResult;
            }
        }

        public List<TShapeInfo> UnusedShapes
        {
            get
            {
                return FUnusedShapes;
            }
        }

        /// <summary>
        /// Contour consume algorhitm
        /// </summary>
        /// <remarks>Works with segments and arcs inside the shape, contour is supposed to be closed</remarks>
        /// <remarks>Overlaps of segments might be processed incorrect</remarks>
        /// <remarks>Non-manifold contours might be processed incorrect</remarks>
        /// <param name="aBuilder"></param>
        /// <param name="aPolyShape"></param>
        /// <returns>Contour</returns>
        public IIntTrajectory CreateIntContour(IIntContourBuilder aBuilder, IPCB_PolygonalShape aPolyShape)
        {
            // Decides direction from where the arc's start vertex lies. It measures the vertex's
            // angle about the centre and reports clockwise when that angle is closer to Angle2
            // than to Angle1. For example, with the vertex at 90, Angle1 at 0 and Angle2 at 90,
            // the differences are 90 and 0, so the arc is clockwise.
            bool IsArcClockwise(TPolySegment arc)
            {
                double alpha1Rad = RT_GeometryUtils.GetAngleFromPoints(arc.vx, arc.vy, arc.cx, arc.cy);
                double deltaAngleEnd = MinAngleDiff(alpha1Rad, arc.Angle1);
                double deltaAngleStart = MinAngleDiff(alpha1Rad, arc.Angle2);          
                return deltaAngleEnd > deltaAngleStart;
            }

            // Works in degrees: both angles are normalized and a gap over 180 is folded, so 350
            // and 10 give 20 rather than 340.
            double MinAngleDiff(double angle1, double angle2)
            {
                // By some reasons, angles are not normalized
                angle1 = RT_Geometry.NormalizeAngle(angle1);
                angle2 = RT_Geometry.NormalizeAngle(angle2);
                double delta = Math.Abs(angle2 - angle1);
                if (delta > 180)
                {
                    delta = 360 - delta;
                }
                return delta;
            }

            // Clearing makes the builder hold only this shape's elements when ObtainContour is
            // called.
            aBuilder.Clear();
            for (int i = 0, xCount = aPolyShape.GetState_ShapeSegmentCount(); i < xCount; i++)
            {
                // Each element runs from vertex i to vertex i+1, and its kind, centre and radius
                // come from the segment at i.
                TPolySegment Tail = aPolyShape.GetState_ShapeSegment(i);
                TPolySegment Head = aPolyShape.GetState_ShapeSegment(i + 1);
                TAPNode xTailNode = GetNodeFromSegment(Tail);
                TAPNode xHeadNode = GetNodeFromSegment(Head);
                // A zero-length element, with both vertices equal, adds nothing and is skipped.
                if (Tail.vx == Head.vx && Tail.vy == Head.vy)
                {
                    continue;
                }

                // Only straight segments and arcs are handled; any other kind adds no element.
                switch (Tail.Kind)
                {
                    case TPolySegmentType.pstSegment:
                        {
                            aBuilder.AddSegment(xTailNode, xHeadNode);
                            break;
                        }
                    case TPolySegmentType.pstArc:
                        {
                            TAPNode xArcCenter = new TAPNode { x = Tail.cx, y = Tail.cy };
                            int xArcRadius = Tail.Radius;
                            bool xIsArcClockwise = IsArcClockwise(Tail);
                            if (xIsArcClockwise)
                            {
                                // The builder receives direction through the sign of the radius,
                                // negative for clockwise and positive otherwise, and
                                // CreatePolyShape reads this sign back.
                                xArcRadius = -1 * xArcRadius;
                            }
                            // All four extents are tested, so the check does not depend on the
                            // sign of the radius. For example, a centre x of 536 000 000 from the
                            // origin with radius 1 000 000 reaches 537 000 000, which is above the
                            // limit, so the arc is approximated.
                            if (Math.Abs(xArcCenter.x - FOrigin.x + xArcRadius) > cCoordLimit
                                || Math.Abs(xArcCenter.x - FOrigin.x - xArcRadius) > cCoordLimit
                                || Math.Abs(xArcCenter.y - FOrigin.y + xArcRadius) > cCoordLimit
                                || Math.Abs(xArcCenter.y - FOrigin.y - xArcRadius) > cCoordLimit)
                            {
                                //convert arc to polyline
                                List<RT_Geometry.TPoint2D> points = RT_Geometry.GetArcApproximatedPoints(
                                    RT_Geometry.Point2D(xArcCenter.x, xArcCenter.y),
                                    RT_Geometry.Point2D(xTailNode.x, xTailNode.y),
                                    RT_Geometry.Point2D(xHeadNode.x, xHeadNode.y),
                                    xIsArcClockwise,
                                    10000,
                                    true
                                );

                                // Consecutive approximation points become segments after rounding
                                // to whole coordinates, so n points give n minus 1 segments.
                                for (int iPoint = 1, nPoint = points.Count; iPoint < nPoint; iPoint++)
                                {
                                    xTailNode = new TAPNode { x = (long)Math.Round(points[iPoint-1].x), y = (long)Math.Round(points[iPoint-1].y) };
                                    xHeadNode = new TAPNode { x = (long)Math.Round(points[iPoint].x), y = (long)Math.Round(points[iPoint].y) };

                                    aBuilder.AddSegment(xTailNode, xHeadNode);
                                }
                            }
                            else
                            {
                                // Within the limit the arc goes in whole, with its signed radius.
                                aBuilder.AddArc(xArcCenter, xTailNode, xHeadNode, xArcRadius);
                            }
                        }
                        break;
                }
            }
            return aBuilder.ObtainContour();
        }

        /// <summary>
        /// Converts contour to a shape object
        /// </summary>
        /// <param name="aIntTraj">An input Int- structure</param>
        /// <returns>New PolygonalShape</returns>
        public static PolygonalShape CreatePolyShape(IIntTrajectory aIntTraj)
        {
            // Builds the shape by appending one vertex per defined element. Each vertex stores the
            // element's start point and, for arcs, its centre, radius and start and end angles;
            // undefined elements are skipped.
            PolygonalShape Result = new PolygonalShape();
            IIntTrajectoryIterator xIntTrajIterator = aIntTraj.Iterator();
            IIntElement xIntCurrElement = xIntTrajIterator.First();
            while (xIntCurrElement != null)
            {
                if (xIntCurrElement.GetType() != TIntElementType.kIntElementUndefined)
                {
                    // The point count grows before writing, so the new segment lands at index
                    // PointCount minus 1.
                    Result.SetState_PointCount(Result.PointCount + 1);
                    TPolySegment xPolySegment = new TPolySegment();
                    xPolySegment.vx = xIntCurrElement.GetStart().X;
                    xPolySegment.vy = xIntCurrElement.GetStart().Y;
                    if (xIntCurrElement.GetType() == TIntElementType.kIntElementSegment)
                    {
                        xPolySegment.Kind = TPolySegmentType.pstSegment;
                    }
                    else if (xIntCurrElement.GetType() == TIntElementType.kIntElementArc)
                    {
                        xPolySegment.Kind = TPolySegmentType.pstArc;
                        xPolySegment.cx = xIntCurrElement.GetCenter().X;
                        xPolySegment.cy = xIntCurrElement.GetCenter().Y;
                        xPolySegment.Radius = xIntCurrElement.GetRadius();                        
                        double angField1 = RT_GeometryUtils.GetAngleFromPoints(xPolySegment.vx, xPolySegment.vy, xPolySegment.cx, xPolySegment.cy);
                        double angField1New = RT_GeometryUtils.GetAngleFromPoints(xIntCurrElement.GetEnd().X, xIntCurrElement.GetEnd().Y, xPolySegment.cx, xPolySegment.cy);
                        // A negative radius marks a clockwise arc, matching the sign
                        // CreateIntContour gives the builder. The radius is made positive and the
                        // angles are swapped, so Angle1 holds the end angle and Angle2 the start
                        // angle.
                        if (xPolySegment.Radius < 0)
                        {
                            xPolySegment.Radius = -1 * xPolySegment.Radius;
                            xPolySegment.Angle1 = angField1New;
                            xPolySegment.Angle2 = angField1;
                        }
                        else
                        {
                            xPolySegment.Angle1 = angField1;
                            xPolySegment.Angle2 = angField1New;
                        }
                    }
                    Result.Segments[Result.PointCount - 1] = xPolySegment;
                }
                xIntCurrElement = xIntTrajIterator.Next();
            }
            Result.CleanUp();
            return Result;
        }

        /// <summary>
        ///  Annalizes if the tested polygon duplicates another one
        /// </summary>
        /// <param name="aShape">Shape to test</param>
        /// <returns>True if the tested polygon duplicates another one</returns>
        public static bool IsRedundantShape(PolygonalShape aShape)
        {
            // An invalid shape counts as redundant; only valid two-vertex shapes get the further
            // checks.
            bool xIsInvalidShape = PolyTools.ShapeIsInvalid(aShape);
            if(!xIsInvalidShape && aShape.PointCount == 2)
            {
                //We have only one solid segment consisting of two arcs of the same radius
                ShapeEdge.TShapeEdge xArc1 = aShape.Edge[0];
                ShapeEdge.TShapeEdge xArc2 = aShape.Edge[1];

                // theoretically, it must be two clusters of points with the tolerance about 0.1 nanometer,
                // but in practice they can differ a couple of units milliunits of nanometer
                // So the arcs are supposed to be the same, if all distances between 
                //  center points of arcs start points are less than 1 nanometer 

                if (!xArc1.IsArc() && !xArc2.IsArc())
                {
                    // Two straight edges between the same two vertices enclose no area, so the
                    // shape is reported redundant.
                    return true;
                }

                // Counts the endpoint pairs, one from each edge, that lie more than one unit
                // apart, and keeps the shape only when exactly two pairs do. For edges A to B and
                // B to A with A and B 1000 apart, A–B and B–A are far while A–A and B–B are near,
                // giving a count of 2, so the shape is kept. If A and B are within 1 unit, the
                // count is 0 and the shape is redundant.
                int xDuplicats = 0; 
                
                if(BaseGeometry.LineDistance(xArc1.Pt1.x,xArc1.Pt1.y,xArc2.Pt1.x,xArc2.Pt1.y) > 1)
                {
                    xDuplicats++;
                }

                if (BaseGeometry.LineDistance(xArc1.Pt1.x, xArc1.Pt1.y, xArc2.Pt2.x, xArc2.Pt2.y) > 1)
                {
                    xDuplicats++;
                }

                if (BaseGeometry.LineDistance(xArc1.Pt2.x, xArc1.Pt2.y, xArc2.Pt1.x, xArc2.Pt1.y) > 1)
                {
                    xDuplicats++;
                }

                if (BaseGeometry.LineDistance(xArc1.Pt2.x, xArc1.Pt2.y, xArc2.Pt2.x, xArc2.Pt2.y) > 1)
                {
                    xDuplicats++;
                }

                xIsInvalidShape = xDuplicats != 2;
            }
            return xIsInvalidShape;
        }

        /// <summary>
        /// Gets the bounding rectangle for all shapes
        /// </summary>
        /// <param name="aRect">bounding rectangle</param>
        /// <returns>True if rect is valid</returns>
        internal static bool BoundingRectOfShapes(List<TShapeInfo> fSetOfShapes, ref TCoordRectWrapper aRect)
        {
            // xRect is reused as the output of each BoundingRectangle call; shapes that report no
            // rectangle are skipped.
            TCoordRectWrapper xRect = new TCoordRectWrapper();
            bool xIsFirstRect = false;
            for (int i = 0, xCount = fSetOfShapes.Count; i < xCount; i++)
            {
                if (fSetOfShapes[i].Shape.BoundingRectangle(ref xRect.Value))
                {
                    if (xIsFirstRect)
                    {
                        // After the first rectangle, each further one is merged in with the +
                        // operator of TCoordRectWrapper.
                        aRect = aRect + xRect;
                    }
                    else
                    {
                        aRect = xRect;
                        xIsFirstRect = true;
                    }
                }
            }

            // False when no shape reported a rectangle; aRect is then left as passed in.
            return xIsFirstRect;
        }

        /// <summary>
        /// The amount of angular inconsistency
        /// </summary>
        /// <param name="angle1"></param>
        /// <param name="angle2"></param>
        /// <returns>The amount of angular inconsistency</returns>
        internal static double AngleDifference(double angle1, double angle2)
        {
            // Applies the same folding in degrees as the local MinAngleDiff in CreateIntContour;
            // for example, 350 and 10 give 20.
            angle1 = RT_Geometry.NormalizeAngle(angle1);
            angle2 = RT_Geometry.NormalizeAngle(angle2);
            double delta = Math.Abs(angle2 - angle1);
            if (delta > 180)
            {
                delta = 360 - delta;
            }
            return delta;
        }
    }
}
