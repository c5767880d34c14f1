/*
 * Converts path and shape outlines, stored as vertex lists, into board primitives for the RT_PCB
 * interfaces: tracks and arcs, polygon segment arrays, and bounding rectangles. A TPath is built
 * with a TPathType and flags, then filled one vertex at a time with AddVertex. After that,
 * PathADSegmentList, ConturADSegmentList and PolySegmentArray choose a circle, rectangle or
 * polyline builder by type, and each builder reads the shared FCoordinates array. Coordinates,
 * radii and widths pass through TranslateUtils.MECoordToAD and MECoordPointToAD on the way into
 * primitives and segments. BoundRect and MinXY work on the stored coordinates without conversion.
 */
using Melnotro.Dxp.Interfaces.RtPcb;
using System;
using System.Collections.Generic;
namespace Melnotro.Importers.Expedition;
public static class Path
{
    /// <summary>
    /// One stored vertex. When FRadius is zero it is an ordinary corner point. When it is nonzero
    /// the entry is an arc centre, with radius |FRadius| and direction given by the sign.
    /// </summary>
    public struct TPathCoord
    {
        public int Fx;

        public int Fy;

        /// <summary>
        /// Zero marks a plain vertex. A positive value is read as a clockwise arc and a negative
        /// value as the opposite direction. Circle types store their radius here on entry 0.
        /// </summary>
        public int FRadius;
    }

    /// <summary>
    /// One outline in stored coordinates, plus the flags that decide how it is turned into
    /// primitives. The public members can be called in any order once the vertices are added. The
    /// builders index into FCoordinates without checking its length first, so callers must add the
    /// vertices that the type needs before asking for output.
    /// </summary>
    public class TPath
    {
        /// <summary>
        /// Quadrant labels used only by BoundRectOfArc to decide which axis extremes an arc passes
        /// through.
        /// </summary>
        private enum BoundRectOfArc_TAngleQuad
        {
            eQuadrant1,
            eQuadrant2,
            eQuadrant3,
            eQuadrant4
        }

        /// <summary>
        /// Set only in the constructor. Every dispatcher switches on it, so the type stays fixed
        /// for the whole life of the object.
        /// </summary>
        private TPathType fType;

        private int fWidth;

        /// <summary>
        /// Written only in the constructor. It affects GetPolyLineSegments alone; the contour and
        /// poly segment builders always wrap the last vertex back to the first.
        /// </summary>
        private bool fPathIsClosed;

        private bool fPathIsFilled;

        private bool fIsHole;

        /// <summary>
        /// Starts empty and grows by one per AddVertex call. Circle types read entry 0 as centre
        /// and radius, rectangle types read entries 0 and 1 as opposite corners, and polyline types
        /// read every entry in order.
        /// </summary>
        public TPathCoord[] FCoordinates = Array.Empty<TPathCoord>();

        public TPathType PathType => fType;

        public int Width
        {
            get
            {
                return fWidth;
            }
            set
            {
                fWidth = value;
            }
        }

        public bool IsPathClosed => fPathIsClosed;

        public bool IsPathFilled
        {
            get
            {
                return fPathIsFilled;
            }
            set
            {
                fPathIsFilled = value;
            }
        }

        public bool IsHole
        {
            get
            {
                return fIsHole;
            }
            set
            {
                fIsHole = value;
            }
        }

        /// <summary>
        /// The stored closed and filled flags are overridden by type. The four shape types are
        /// forced closed and keep the fill flag passed in. Every other type, including eMELinePath,
        /// keeps the closed flag passed in and always has fill cleared.
        /// </summary>
        public TPath(TPathType pathType, bool closedPath, int width, bool pathIsFilled)
        {
            fType = pathType;
            fWidth = width;
            fPathIsFilled = pathIsFilled;
            fPathIsClosed = closedPath;
            bool isShape;
            switch (fType)
            {
                case TPathType.eMECircleShape:
                case TPathType.eMERectShape:
                case TPathType.eMEPolylineShape:
                case TPathType.eMEPolyArcShape:
                    isShape = true;
                    break;
                default:
                    isShape = false;
                    break;
            }

            // The early return leaves the caller's fill value in place for shapes, so only
            // non-shapes reach the line that clears the fill.
            if (isShape)
            {
                fPathIsClosed = true;
                return;
            }

            fPathIsFilled = false;
        }

        /// <summary>
        /// Converted stroke width for the built primitives. A zero width returns 0 directly instead
        /// of going through MECoordToAD.
        /// </summary>
        private int GetADWidth()
        {
            int result;
            if (fWidth != 0)
            {
                result = TranslateUtils.MECoordToAD(fWidth);
            }
            else
            {
                result = 0;
            }

            return result;
        }

        /// <summary>
        /// Builds a full circle as four quarter arcs at 0–90, 90–180, 180–270 and 270–360 degrees.
        /// All four share the converted centre and the converted |FRadius| of entry 0. At least one
        /// vertex must have been added.
        /// </summary>
        private RT_PCB.IPCB_Primitive[] GetCircleSegments()
        {
            RT_PCB.TCoordPoint center = default;
            TranslateUtils.MECoordPointToAD(FCoordinates[0].Fx, FCoordinates[0].Fy, ref center.x, ref center.y);
            int arcRadius = TranslateUtils.MECoordToAD(Math.Abs(FCoordinates[0].FRadius));
            RT_PCB.IPCB_Primitive[] result = null;
            // Resizing the null reference allocates a fresh four-element array for the quarter
            // arcs.
            Array.Resize(ref result, 4);
            RT_PCB.IPCB_Arc arc = PcbTranslateUtils.BuildADArc();
            arc.SetState_LineWidth(GetADWidth());
            arc.SetState_CenterX(center.x);
            arc.SetState_CenterY(center.y);
            arc.SetState_Radius(arcRadius);
            arc.SetState_StartAngle(0.0);
            arc.SetState_EndAngle(90.0);
            result[0] = arc;
            arc = PcbTranslateUtils.BuildADArc();
            arc.SetState_LineWidth(GetADWidth());
            arc.SetState_CenterX(center.x);
            arc.SetState_CenterY(center.y);
            arc.SetState_Radius(arcRadius);
            arc.SetState_StartAngle(90.0);
            arc.SetState_EndAngle(180.0);
            result[1] = arc;
            arc = PcbTranslateUtils.BuildADArc();
            arc.SetState_LineWidth(GetADWidth());
            arc.SetState_CenterX(center.x);
            arc.SetState_CenterY(center.y);
            arc.SetState_Radius(arcRadius);
            arc.SetState_StartAngle(180.0);
            arc.SetState_EndAngle(270.0);
            result[2] = arc;
            arc = PcbTranslateUtils.BuildADArc();
            arc.SetState_LineWidth(GetADWidth());
            arc.SetState_CenterX(center.x);
            arc.SetState_CenterY(center.y);
            arc.SetState_Radius(arcRadius);
            arc.SetState_StartAngle(270.0);
            arc.SetState_EndAngle(360.0);
            result[3] = arc;
            return result;
        }

        /// <summary>
        /// Builds a closed rectangle as four tracks from two opposite corners, entries 0 and 1. Any
        /// later entries are ignored.
        /// </summary>
        private RT_PCB.IPCB_Primitive[] GetRectSegments()
        {
            RT_PCB.IPCB_Primitive[] segments = null;
            // The arguments pick which entry supplies each X and which supplies each Y, so a
            // corner can mix the X of one entry with the Y of the other. With corners (0,0) and
            // (10,5), the calls below give (0,0)→(10,0), (10,0)→(10,5), (10,5)→(0,5) and
            // (0,5)→(0,0).
            void AddSegment(int x1, int y1, int x2, int y2, int segmentPos)
            {
                RT_PCB.IPCB_Track track = PcbTranslateUtils.BuildADTrack();
                track.SetState_Width(GetADWidth());
                RT_PCB.TCoordPoint arg = default;
                TranslateUtils.MECoordPointToAD(FCoordinates[x1].Fx, FCoordinates[y1].Fy, ref arg.x, ref arg.y);
                track.SetState_X1(arg.x);
                track.SetState_Y1(arg.y);
                TranslateUtils.MECoordPointToAD(FCoordinates[x2].Fx, FCoordinates[y2].Fy, ref arg.x, ref arg.y);
                track.SetState_X2(arg.x);
                track.SetState_Y2(arg.y);
                segments[segmentPos] = track;
            }

            // Allocated before the local function writes to it, since AddSegment stores by
            // position into this captured array.
            Array.Resize(ref segments, 4);
            AddSegment(0, 0, 1, 0, 0);
            AddSegment(1, 0, 1, 1, 1);
            AddSegment(1, 1, 0, 1, 2);
            AddSegment(0, 1, 0, 0, 3);
            return segments;
        }

        /// <summary>
        /// Sets an arc's angles from the start and end points of its stored span. The arc's centre
        /// must already be set, because the centre is read back from the arc, in converted units.
        /// The two points are converted so that all three are in the same units before
        /// BaseGeometry.GetAngleFromPoints measures each one around the centre.
        /// </summary>
        private static void CalculateArcStartEndAngles(RT_PCB.IPCB_Arc arc, bool clockwiseArc, TPathCoord arcStartPoint, TPathCoord arcEndPoint)
        {
            RT_PCB.TCoordPoint adStart = default(RT_PCB.TCoordPoint);
            TranslateUtils.MECoordPointToAD(arcStartPoint.Fx, arcStartPoint.Fy, ref adStart.x, ref adStart.y);
            RT_PCB.TCoordPoint adEnd = default(RT_PCB.TCoordPoint);
            TranslateUtils.MECoordPointToAD(arcEndPoint.Fx, arcEndPoint.Fy, ref adEnd.x, ref adEnd.y);
            RT_PCB.TCoordPoint centerPoint = default(RT_PCB.TCoordPoint);
            centerPoint.x = arc.GetState_CenterX();
            centerPoint.y = arc.GetState_CenterY();
            double startPointAngle = Importers.Allegro.Utils.BaseGeometry.GetAngleFromPoints(adStart, centerPoint);
            double endPointAngle = Importers.Allegro.Utils.BaseGeometry.GetAngleFromPoints(adEnd, centerPoint);
            // For a clockwise arc the two angles are swapped, so the end point's angle becomes
            // StartAngle. Arcs of both directions then store their sweep in one angle order.
            if (clockwiseArc)
            {
                arc.SetState_StartAngle(endPointAngle);
                arc.SetState_EndAngle(startPointAngle);
            }
            else
            {
                arc.SetState_StartAngle(startPointAngle);
                arc.SetState_EndAngle(endPointAngle);
            }
        }

        /// <summary>
        /// Same angle rule as the overload above, but the centre is a stored vertex that gets
        /// converted here. The angles are returned through the ref parameters, for callers that
        /// fill segment structs instead of arc primitives.
        /// </summary>
        private static void CalculateArcStartEndAngles(TPathCoord startPoint, TPathCoord endPoint, TPathCoord centerPoint, bool clockwiseArc, ref double startAngle, ref double endAngle)
        {
            RT_PCB.TCoordPoint adStart = default(RT_PCB.TCoordPoint);
            TranslateUtils.MECoordPointToAD(startPoint.Fx, startPoint.Fy, ref adStart.x, ref adStart.y);
            RT_PCB.TCoordPoint adEnd = default(RT_PCB.TCoordPoint);
            TranslateUtils.MECoordPointToAD(endPoint.Fx, endPoint.Fy, ref adEnd.x, ref adEnd.y);
            RT_PCB.TCoordPoint adCenter = default(RT_PCB.TCoordPoint);
            TranslateUtils.MECoordPointToAD(centerPoint.Fx, centerPoint.Fy, ref adCenter.x, ref adCenter.y);
            double startPointAngle = Importers.Allegro.Utils.BaseGeometry.GetAngleFromPoints(adStart, adCenter);
            double endPointAngle = Importers.Allegro.Utils.BaseGeometry.GetAngleFromPoints(adEnd, adCenter);
            if (clockwiseArc)
            {
                startAngle = endPointAngle;
                endAngle = startPointAngle;
            }
            else
            {
                startAngle = startPointAngle;
                endAngle = endPointAngle;
            }
        }

        /// <summary>
        /// Builds the tracks and arcs of an open or closed path. A radius-zero vertex followed by
        /// another radius-zero vertex yields a track between them. A vertex with a radius is an arc
        /// centre, and its arc runs from the previous vertex to the next one. A radius-zero vertex
        /// followed by an arc centre emits nothing, because that stretch is covered by the arc
        /// built on the next pass.
        /// </summary>
        private RT_PCB.IPCB_Primitive[] GetPolyLineSegments(bool makePathOrtho)
        {
            List<RT_PCB.IPCB_Primitive> list = new List<RT_PCB.IPCB_Primitive>();
            int lastIndex;
            // An open path stops one vertex early, so no closing track from the last vertex back
            // to the first is made.
            if (fPathIsClosed)
            {
                lastIndex = FCoordinates.Length - 1;
            }
            else
            {
                lastIndex = FCoordinates.Length - 1 - 1;
            }

            for (int i = 0; i <= lastIndex; i++)
            {
                // This is (i + 1) % Length, so the final pass of a closed path pairs the last
                // vertex with vertex 0.
                int nextIndex = (i + 1) % (FCoordinates.Length - 1 + 1);
                // Example with vertices A(r=0), C(r=5), B(r=0): i=0 emits nothing because C is a
                // centre, and i=1 emits an arc around C from A to B. When the path is closed, i=2
                // also emits a track B→A.
                if (FCoordinates[i].FRadius == 0)
                {
                    if (FCoordinates[nextIndex].FRadius == 0)
                    {
                        RT_PCB.IPCB_Track track = PcbTranslateUtils.BuildADTrack();
                        track.SetState_Width(GetADWidth());
                        RT_PCB.TCoordPoint startPoint = default(RT_PCB.TCoordPoint);
                        TranslateUtils.MECoordPointToAD(FCoordinates[i].Fx, FCoordinates[i].Fy, ref startPoint.x, ref startPoint.y);
                        track.SetState_X1(startPoint.x);
                        track.SetState_Y1(startPoint.y);
                        RT_PCB.TCoordPoint endPoint = default(RT_PCB.TCoordPoint);
                        TranslateUtils.MECoordPointToAD(FCoordinates[nextIndex].Fx, FCoordinates[nextIndex].Fy, ref endPoint.x, ref endPoint.y);
                        track.SetState_X2(endPoint.x);
                        track.SetState_Y2(endPoint.y);
                        list.Add(track);
                        // Optionally splits a track that is almost, but not exactly, at 45
                        // degrees. The first track is cut back to an exact diagonal, and a short
                        // second track joins the moved point to the real end point, so the path
                        // still ends where it did.
                        if (makePathOrtho && ArePointsNearOrtho45(startPoint, endPoint))
                        {
                            // The original end point is kept before MoveOtherEndToMakeOrtho45
                            // changes endPoint in place, because the second track must still
                            // finish there.
                            RT_PCB.TCoordPoint otherEnd = endPoint;
                            MoveOtherEndToMakeOrtho45(startPoint, ref endPoint);
                            track.SetState_X2(endPoint.x);
                            track.SetState_Y2(endPoint.y);
                            track = PcbTranslateUtils.BuildADTrack();
                            track.SetState_Width(GetADWidth());
                            track.SetState_X1(endPoint.x);
                            track.SetState_Y1(endPoint.y);
                            track.SetState_X2(otherEnd.x);
                            track.SetState_Y2(otherEnd.y);
                            list.Add(track);
                        }
                    }
                }
                else
                {
                    // The arc centre is vertex i. Its start point is vertex i-1, read directly
                    // without wrapping, and its end point is nextIndex.
                    RT_PCB.IPCB_Arc arc = PcbTranslateUtils.BuildADArc();
                    arc.SetState_LineWidth(GetADWidth());
                    RT_PCB.TCoordPoint centerPoint = default(RT_PCB.TCoordPoint);
                    TranslateUtils.MECoordPointToAD(FCoordinates[i].Fx, FCoordinates[i].Fy, ref centerPoint.x, ref centerPoint.y);
                    arc.SetState_CenterX(centerPoint.x);
                    arc.SetState_CenterY(centerPoint.y);
                    arc.SetState_Radius(TranslateUtils.MECoordToAD(Math.Abs(FCoordinates[i].FRadius)));
                    bool clockwiseArc = FCoordinates[i].FRadius > 0;
                    // The centre is set on the arc before this call, because the overload reads it
                    // back from the arc.
                    CalculateArcStartEndAngles(arc, clockwiseArc, FCoordinates[i - 1], FCoordinates[nextIndex]);
                    list.Add(arc);
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Same track, arc and orthogonalising rules as GetPolyLineSegments, except that every
        /// vertex is visited whatever the closed flag says. The outline is therefore always closed
        /// back to vertex 0.
        /// </summary>
        private RT_PCB.IPCB_Primitive[] GetConturSegments(bool makePathOrtho)
        {
            List<RT_PCB.IPCB_Primitive> list = new List<RT_PCB.IPCB_Primitive>();
            for (int i = 0; i <= FCoordinates.Length - 1; i++)
            {
                int nextIndex = (i + 1) % (FCoordinates.Length - 1 + 1);
                if (FCoordinates[i].FRadius == 0)
                {
                    if (FCoordinates[nextIndex].FRadius == 0)
                    {
                        RT_PCB.IPCB_Track track = PcbTranslateUtils.BuildADTrack();
                        track.SetState_Width(GetADWidth());
                        RT_PCB.TCoordPoint startPoint = default(RT_PCB.TCoordPoint);
                        TranslateUtils.MECoordPointToAD(FCoordinates[i].Fx, FCoordinates[i].Fy, ref startPoint.x, ref startPoint.y);
                        track.SetState_X1(startPoint.x);
                        track.SetState_Y1(startPoint.y);
                        RT_PCB.TCoordPoint endPoint = default(RT_PCB.TCoordPoint);
                        TranslateUtils.MECoordPointToAD(FCoordinates[nextIndex].Fx, FCoordinates[nextIndex].Fy, ref endPoint.x, ref endPoint.y);
                        track.SetState_X2(endPoint.x);
                        track.SetState_Y2(endPoint.y);
                        list.Add(track);
                        if (makePathOrtho && ArePointsNearOrtho45(startPoint, endPoint))
                        {
                            RT_PCB.TCoordPoint otherEnd = endPoint;
                            MoveOtherEndToMakeOrtho45(startPoint, ref endPoint);
                            track.SetState_X2(endPoint.x);
                            track.SetState_Y2(endPoint.y);
                            track = PcbTranslateUtils.BuildADTrack();
                            track.SetState_Width(GetADWidth());
                            track.SetState_X1(endPoint.x);
                            track.SetState_Y1(endPoint.y);
                            track.SetState_X2(otherEnd.x);
                            track.SetState_Y2(otherEnd.y);
                            list.Add(track);
                        }
                    }
                }
                else
                {
                    RT_PCB.IPCB_Arc arc = PcbTranslateUtils.BuildADArc();
                    arc.SetState_LineWidth(GetADWidth());
                    RT_PCB.TCoordPoint centerPoint = default(RT_PCB.TCoordPoint);
                    TranslateUtils.MECoordPointToAD(FCoordinates[i].Fx, FCoordinates[i].Fy, ref centerPoint.x, ref centerPoint.y);
                    arc.SetState_CenterX(centerPoint.x);
                    arc.SetState_CenterY(centerPoint.y);
                    arc.SetState_Radius(TranslateUtils.MECoordToAD(Math.Abs(FCoordinates[i].FRadius)));
                    bool clockwiseArc = FCoordinates[i].FRadius > 0;
                    CalculateArcStartEndAngles(arc, clockwiseArc, FCoordinates[i - 1], FCoordinates[nextIndex]);
                    list.Add(arc);
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Chooses the path builder by type. Both polyline and poly-arc types go through
        /// GetPolyLineSegments, which respects the closed flag. The makePathOrtho flag reaches only
        /// those two types.
        /// </summary>
        public RT_PCB.IPCB_Primitive[] PathADSegmentList(bool makePathOrtho = false)
        {
            switch (fType)
            {
                case TPathType.eMECirclePath:
                case TPathType.eMECircleShape:
                    return GetCircleSegments();
                case TPathType.eMERectPath:
                case TPathType.eMERectShape:
                    return GetRectSegments();
                case TPathType.eMEPolylinePath:
                case TPathType.eMEPolylineShape:
                    return GetPolyLineSegments(makePathOrtho);
                case TPathType.eMEPolyArcPath:
                case TPathType.eMEPolyArcShape:
                    return GetPolyLineSegments(makePathOrtho);
                // eMELinePath and any other unlisted type produce an empty array rather than null.
                default:
                    return new RT_PCB.IPCB_Primitive[0];
            }
        }

        /// <summary>
        /// Same dispatch as PathADSegmentList, except that polyline and poly-arc types use
        /// GetConturSegments, which always closes the outline.
        /// </summary>
        public RT_PCB.IPCB_Primitive[] ConturADSegmentList(bool makePathOrtho = false)
        {
            switch (fType)
            {
                case TPathType.eMECirclePath:
                case TPathType.eMECircleShape:
                    return GetCircleSegments();
                case TPathType.eMERectPath:
                case TPathType.eMERectShape:
                    return GetRectSegments();
                case TPathType.eMEPolylinePath:
                case TPathType.eMEPolylineShape:
                    return GetConturSegments(makePathOrtho);
                case TPathType.eMEPolyArcPath:
                case TPathType.eMEPolyArcShape:
                    return GetConturSegments(makePathOrtho);
                default:
                    return new RT_PCB.IPCB_Primitive[0];
            }
        }

        /// <summary>
        /// Each call copies the array into one that is one slot longer, so n vertices cost n
        /// reallocations. The new vertex is appended at the end, which fixes the order the builders
        /// walk.
        /// </summary>
        public void AddVertex(int x, int y, int radius)
        {
            Array.Resize(ref FCoordinates, FCoordinates.Length + 1);
            int lastIndex = FCoordinates.Length - 1;
            FCoordinates[lastIndex].Fx = x;
            FCoordinates[lastIndex].Fy = y;
            FCoordinates[lastIndex].FRadius = radius;
        }

        /// <summary>
        /// Describes a full circle as four arc segments. Each segment's vertex is the point where
        /// its quarter starts, on the converted centre plus or minus the converted radius. With
        /// centre (0,0) and radius 10 the vertices are (10,0), (0,10), (-10,0) and (0,-10), in that
        /// order.
        /// </summary>
        private RT_PCB.TPolySegment[] GetCirclePolySegmentArray()
        {
            RT_PCB.TPolySegment[] result = null;
            RT_PCB.TCoordPoint center = default(RT_PCB.TCoordPoint);
            TranslateUtils.MECoordPointToAD(FCoordinates[0].Fx, FCoordinates[0].Fy, ref center.x, ref center.y);
            int radius = TranslateUtils.MECoordToAD(Math.Abs(FCoordinates[0].FRadius));
            Array.Resize(ref result, 4);
            result[0].Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
            result[0].vx = center.x + radius;
            result[0].vy = center.y;
            result[0].cx = center.x;
            result[0].cy = center.y;
            result[0].Radius = radius;
            result[0].Angle1 = 0.0;
            result[0].Angle2 = 90.0;
            result[1].Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
            result[1].vx = center.x;
            result[1].vy = center.y + radius;
            result[1].cx = center.x;
            result[1].cy = center.y;
            result[1].Radius = radius;
            result[1].Angle1 = 90.0;
            result[1].Angle2 = 180.0;
            result[2].Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
            result[2].vx = center.x - radius;
            result[2].vy = center.y;
            result[2].cx = center.x;
            result[2].cy = center.y;
            result[2].Radius = radius;
            result[2].Angle1 = 180.0;
            result[2].Angle2 = 270.0;
            result[3].Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
            result[3].vx = center.x;
            result[3].vy = center.y - radius;
            result[3].cx = center.x;
            result[3].cy = center.y;
            result[3].Radius = radius;
            result[3].Angle1 = 270.0;
            // The last quarter ends at angle 0.0 here, whereas GetCircleSegments ends its last arc
            // at 360.0.
            result[3].Angle2 = 0.0;
            return result;
        }

        /// <summary>
        /// Describes the rectangle as four line segments that carry only their starting vertex, in
        /// the same corner order as GetRectSegments. The centre, radius and angle fields are
        /// zeroed.
        /// </summary>
        private RT_PCB.TPolySegment[] GetRectPolySegmentArray()
        {
            RT_PCB.TPolySegment[] segments = null;
            void AddSegment(int x1, int y1, int segmentPos)
            {
                RT_PCB.TPolySegment tPolySegment = default(RT_PCB.TPolySegment);
                tPolySegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                RT_PCB.TCoordPoint tCoordPoint = default(RT_PCB.TCoordPoint);
                // As in GetRectSegments, x1 and y1 pick the entries that supply the X and the Y
                // separately, so corners mix the two stored points.
                TranslateUtils.MECoordPointToAD(FCoordinates[x1].Fx, FCoordinates[y1].Fy, ref tCoordPoint.x, ref tCoordPoint.y);
                tPolySegment.vx = tCoordPoint.x;
                tPolySegment.vy = tCoordPoint.y;
                tPolySegment.cx = 0;
                tPolySegment.cy = 0;
                tPolySegment.Radius = 0;
                tPolySegment.Angle1 = 0.0;
                tPolySegment.Angle2 = 0.0;
                segments[segmentPos] = tPolySegment;
            }

            Array.Resize(ref segments, 4);
            AddSegment(0, 0, 0);
            AddSegment(1, 0, 1);
            AddSegment(1, 1, 2);
            AddSegment(0, 1, 3);
            return segments;
        }

        /// <summary>
        /// Builds a closed segment list for polyline and poly-arc types, one segment per vertex it
        /// emits, always wrapping the last vertex to the first. A segment is emitted only when the
        /// next vertex is a plain point. A plain vertex becomes a line segment starting there. An
        /// arc centre becomes an arc segment that starts at the previous vertex. A vertex followed
        /// by an arc centre is skipped, because its position is carried as that arc segment's
        /// start.
        /// </summary>
        private RT_PCB.TPolySegment[] GetPolyLinePolySegmentArray()
        {
            RT_PCB.TPolySegment[] array = null;
            RT_PCB.TPolySegment tPolySegment = default(RT_PCB.TPolySegment);
            double startAngle = 0.0;
            double endAngle = 0.0;
            int lastIndex = FCoordinates.Length - 1;
            // Sized for the worst case of one segment per vertex, then trimmed to the number
            // actually emitted.
            Array.Resize(ref array, lastIndex + 1);
            int segmentCount = 0;
            for (int i = 0; i <= lastIndex; i++)
            {
                int nextIndex = (i + 1) % (lastIndex + 1);
                // Example with A(r=0), C(r=5), B(r=0): i=0 is skipped since C is a centre, i=1
                // emits an arc starting at A around C, and i=2 emits a line starting at B. The
                // result is [arc, line].
                if (FCoordinates[nextIndex].FRadius == 0)
                {
                    // The one struct is reused on every pass, and each branch below assigns every
                    // field, so no value carries over from the previous segment.
                    if (FCoordinates[i].FRadius == 0)
                    {
                        tPolySegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentLine;
                        RT_PCB.TCoordPoint point = default(RT_PCB.TCoordPoint);
                        TranslateUtils.MECoordPointToAD(FCoordinates[i].Fx, FCoordinates[i].Fy, ref point.x, ref point.y);
                        tPolySegment.vx = point.x;
                        tPolySegment.vy = point.y;
                        tPolySegment.cx = 0;
                        tPolySegment.cy = 0;
                        tPolySegment.Radius = 0;
                        tPolySegment.Angle1 = 0.0;
                        tPolySegment.Angle2 = 0.0;
                    }
                    else
                    {
                        tPolySegment.Kind = RT_PCB.TPolySegmentType.ePolySegmentArc;
                        RT_PCB.TCoordPoint point = default(RT_PCB.TCoordPoint);
                        // The arc's start vertex is entry i-1, which is not wrapped, while the end
                        // used for the angles is the wrapped nextIndex.
                        TranslateUtils.MECoordPointToAD(FCoordinates[i - 1].Fx, FCoordinates[i - 1].Fy, ref point.x, ref point.y);
                        tPolySegment.vx = point.x;
                        tPolySegment.vy = point.y;
                        TranslateUtils.MECoordPointToAD(FCoordinates[i].Fx, FCoordinates[i].Fy, ref point.x, ref point.y);
                        tPolySegment.cx = point.x;
                        tPolySegment.cy = point.y;
                        tPolySegment.Radius = TranslateUtils.MECoordToAD(Math.Abs(FCoordinates[i].FRadius));
                        bool clockwiseArc = FCoordinates[i].FRadius > 0;
                        CalculateArcStartEndAngles(FCoordinates[i - 1], FCoordinates[nextIndex], FCoordinates[i], clockwiseArc, ref startAngle, ref endAngle);
                        tPolySegment.Angle1 = startAngle;
                        tPolySegment.Angle2 = endAngle;
                    }

                    array[segmentCount] = tPolySegment;
                    segmentCount++;
                }
            }

            Array.Resize(ref array, segmentCount);
            return array;
        }

        /// <summary>
        /// Chooses the segment array builder by type. eMELinePath and any other unlisted type
        /// return null here, unlike the primitive list methods, which return an empty array.
        /// </summary>
        public RT_PCB.TPolySegment[] PolySegmentArray()
        {
            RT_PCB.TPolySegment[] result = null;
            switch (fType)
            {
                case TPathType.eMECirclePath:
                case TPathType.eMECircleShape:
                    result = GetCirclePolySegmentArray();
                    break;
                case TPathType.eMERectPath:
                case TPathType.eMERectShape:
                    result = GetRectPolySegmentArray();
                    break;
                case TPathType.eMEPolylinePath:
                case TPathType.eMEPolylineShape:
                    result = GetPolyLinePolySegmentArray();
                    break;
                case TPathType.eMEPolyArcPath:
                case TPathType.eMEPolyArcShape:
                    result = GetPolyLinePolySegmentArray();
                    break;
            }

            return result;
        }

        /// <summary>
        /// Only lowers the values passed in, so the caller must seed them, for example with
        /// int.MaxValue, to get the true minimum. The values are in stored coordinates. Radii are
        /// ignored, so a circle reports its centre. An empty path leaves both values unchanged.
        /// </summary>
        public void MinXY(ref int minX, ref int minY)
        {
            for (int i = 0; i <= FCoordinates.Length - 1; i++)
            {
                if (FCoordinates[i].Fx < minX)
                {
                    minX = FCoordinates[i].Fx;
                }

                if (FCoordinates[i].Fy < minY)
                {
                    minY = FCoordinates[i].Fy;
                }
            }
        }

        /// <summary>
        /// Bounding box, in stored coordinates, of the stretch around one vertex. The previous and
        /// next indices both wrap, so vertex 0 pairs with the last vertex. The box starts as the
        /// span of the neighbouring points. If the vertex is an arc centre, the box is then
        /// extended by each axis extreme (east, north, west, south) that the arc's sweep passes
        /// through.
        /// </summary>
        private RT_PCB.TCoordLine BoundRectOfArc(int aArcPtIndex)
        {
            int prevIndex;
            if (aArcPtIndex == 0)
            {
                prevIndex = FCoordinates.Length - 1;
            }
            else
            {
                prevIndex = aArcPtIndex - 1;
            }

            int nextIndex = (aArcPtIndex + 1) % FCoordinates.Length;
            RT_PCB.TCoordLine tCoordLine = default(RT_PCB.TCoordLine);
            tCoordLine.x1 = Math.Min(FCoordinates[prevIndex].Fx, FCoordinates[nextIndex].Fx);
            tCoordLine.y1 = Math.Min(FCoordinates[prevIndex].Fy, FCoordinates[nextIndex].Fy);
            tCoordLine.x2 = Math.Max(FCoordinates[prevIndex].Fx, FCoordinates[nextIndex].Fx);
            tCoordLine.y2 = Math.Max(FCoordinates[prevIndex].Fy, FCoordinates[nextIndex].Fy);
            // A plain vertex contributes only the span between its two neighbours, not the vertex
            // itself.
            if (FCoordinates[aArcPtIndex].FRadius == 0)
            {
                return tCoordLine;
            }

            double startAngle = 0.0;
            double endAngle = 0.0;
            // The radius sign picks the direction, just as in the segment builders, so the angles
            // match the ones the arc primitives receive.
            CalculateArcStartEndAngles(FCoordinates[prevIndex], FCoordinates[nextIndex], FCoordinates[aArcPtIndex], FCoordinates[aArcPtIndex].FRadius > 0, ref startAngle, ref endAngle);
            bool hasEast;
            bool hasNorth;
            bool hasWest;
            bool hasSouth;
            // Equal angles, or a span from 0 to 360, is taken as a full circle, so all four
            // extremes are added.
            if (startAngle == endAngle || (startAngle == 0.0 && endAngle == 360.0))
            {
                hasEast = true;
                hasNorth = true;
                hasWest = true;
                hasSouth = true;
            }
            else
            {
                // Start angles belong to the quadrant that closes at the angle, such as (0,90] for
                // Q1. An angle of exactly 0, or any angle above 270, falls to Q4.
                BoundRectOfArc_TAngleQuad startQuadrant;
                if (startAngle > 0.0 && startAngle <= 90.0)
                {
                    startQuadrant = BoundRectOfArc_TAngleQuad.eQuadrant1;
                }
                else if (startAngle > 90.0 && startAngle <= 180.0)
                {
                    startQuadrant = BoundRectOfArc_TAngleQuad.eQuadrant2;
                }
                else if (startAngle > 180.0 && startAngle <= 270.0)
                {
                    startQuadrant = BoundRectOfArc_TAngleQuad.eQuadrant3;
                }
                else
                {
                    startQuadrant = BoundRectOfArc_TAngleQuad.eQuadrant4;
                }

                // End angles belong to the quadrant that opens at the angle, such as [0,90) for
                // Q1. So an arc ending exactly on 90 has not crossed into north, and anything from
                // 270 up falls to Q4.
                BoundRectOfArc_TAngleQuad endQuadrant;
                if (endAngle >= 0.0 && endAngle < 90.0)
                {
                    endQuadrant = BoundRectOfArc_TAngleQuad.eQuadrant1;
                }
                else if (endAngle >= 90.0 && endAngle < 180.0)
                {
                    endQuadrant = BoundRectOfArc_TAngleQuad.eQuadrant2;
                }
                else if (endAngle >= 180.0 && endAngle < 270.0)
                {
                    endQuadrant = BoundRectOfArc_TAngleQuad.eQuadrant3;
                }
                else
                {
                    endQuadrant = BoundRectOfArc_TAngleQuad.eQuadrant4;
                }

                // The sweep does not pass 0 degrees, so each extreme counts only when the sweep
                // crosses its axis. Example: start 45 and end 135 give Q1 and Q2, so only north is
                // added, at centre.y + |radius|.
                if (startAngle < endAngle)
                {
                    hasEast = startAngle == 0.0 || endAngle == 360.0;
                    hasNorth = startQuadrant == BoundRectOfArc_TAngleQuad.eQuadrant1 && endQuadrant != BoundRectOfArc_TAngleQuad.eQuadrant1;
                    hasWest = (startQuadrant == BoundRectOfArc_TAngleQuad.eQuadrant1 || startQuadrant == BoundRectOfArc_TAngleQuad.eQuadrant2) && (endQuadrant == BoundRectOfArc_TAngleQuad.eQuadrant3 || endQuadrant == BoundRectOfArc_TAngleQuad.eQuadrant4);
                    hasSouth = (startQuadrant == BoundRectOfArc_TAngleQuad.eQuadrant1 || startQuadrant == BoundRectOfArc_TAngleQuad.eQuadrant2 || startQuadrant == BoundRectOfArc_TAngleQuad.eQuadrant3) && endQuadrant == BoundRectOfArc_TAngleQuad.eQuadrant4;
                }
                else
                {
                    // The sweep wraps through 0 degrees, so east is always passed. The other
                    // extremes count when the start lies before their axis or the end lies after
                    // it.
                    hasEast = true;
                    hasNorth = startQuadrant == BoundRectOfArc_TAngleQuad.eQuadrant1 || endQuadrant != BoundRectOfArc_TAngleQuad.eQuadrant1;
                    hasWest = startQuadrant == BoundRectOfArc_TAngleQuad.eQuadrant1 || startQuadrant == BoundRectOfArc_TAngleQuad.eQuadrant2 || endQuadrant == BoundRectOfArc_TAngleQuad.eQuadrant3 || endQuadrant == BoundRectOfArc_TAngleQuad.eQuadrant4;
                    hasSouth = startQuadrant != BoundRectOfArc_TAngleQuad.eQuadrant4 || endQuadrant == BoundRectOfArc_TAngleQuad.eQuadrant4;
                }
            }

            // The extreme points use the unconverted centre and radius, so they share units with
            // the neighbour box they are merged into.
            if (hasEast)
            {
                RT_PCB.TCoordPoint extremePoint = default(RT_PCB.TCoordPoint);
                // The extreme is offset by the magnitude of FRadius, so the sign of the radius
                // (the arc direction) does not move these points.
                extremePoint.x = FCoordinates[aArcPtIndex].Fx + Math.Abs(FCoordinates[aArcPtIndex].FRadius);
                extremePoint.y = FCoordinates[aArcPtIndex].Fy;
                tCoordLine = TranslateUtils.UnionBoundRectPoint(tCoordLine, extremePoint);
            }

            if (hasNorth)
            {
                RT_PCB.TCoordPoint extremePoint = default(RT_PCB.TCoordPoint);
                extremePoint.x = FCoordinates[aArcPtIndex].Fx;
                extremePoint.y = FCoordinates[aArcPtIndex].Fy + Math.Abs(FCoordinates[aArcPtIndex].FRadius);
                tCoordLine = TranslateUtils.UnionBoundRectPoint(tCoordLine, extremePoint);
            }

            if (hasWest)
            {
                RT_PCB.TCoordPoint extremePoint = default(RT_PCB.TCoordPoint);
                extremePoint.x = FCoordinates[aArcPtIndex].Fx - Math.Abs(FCoordinates[aArcPtIndex].FRadius);
                extremePoint.y = FCoordinates[aArcPtIndex].Fy;
                tCoordLine = TranslateUtils.UnionBoundRectPoint(tCoordLine, extremePoint);
            }

            if (hasSouth)
            {
                RT_PCB.TCoordPoint extremePoint = default(RT_PCB.TCoordPoint);
                extremePoint.x = FCoordinates[aArcPtIndex].Fx;
                extremePoint.y = FCoordinates[aArcPtIndex].Fy - Math.Abs(FCoordinates[aArcPtIndex].FRadius);
                tCoordLine = TranslateUtils.UnionBoundRectPoint(tCoordLine, extremePoint);
            }

            return tCoordLine;
        }

        /// <summary>
        /// Bounding box of the whole outline in stored coordinates, widened by half the stroke
        /// width. The box starts at all zeros. An empty rectangle or polyline, or an eMELinePath,
        /// therefore yields a box around the origin just wider than the stroke.
        /// </summary>
        public RT_PCB.TCoordLine BoundRect()
        {
            RT_PCB.TCoordLine tCoordLine = default(RT_PCB.TCoordLine);
            tCoordLine.x1 = 0;
            tCoordLine.y1 = 0;
            tCoordLine.x2 = 0;
            tCoordLine.y2 = 0;
            switch (fType)
            {
                case TPathType.eMERectPath:
                case TPathType.eMERectShape:
                case TPathType.eMEPolylinePath:
                case TPathType.eMEPolylineShape:
                    // The box is seeded from the first vertex before the union, so the origin is
                    // not pulled in when all points lie elsewhere.
                    if (FCoordinates.Length != 0)
                    {
                        tCoordLine.x1 = FCoordinates[0].Fx;
                        tCoordLine.y1 = FCoordinates[0].Fy;
                        tCoordLine.x2 = FCoordinates[0].Fx;
                        tCoordLine.y2 = FCoordinates[0].Fy;
                    }

                    {
                        for (int i = 0; i <= FCoordinates.Length - 1; i++)
                        {
                            RT_PCB.TCoordPoint point = default(RT_PCB.TCoordPoint);
                            point.x = FCoordinates[i].Fx;
                            point.y = FCoordinates[i].Fy;
                            tCoordLine = TranslateUtils.UnionBoundRectPoint(tCoordLine, point);
                        }

                        break;
                    }
                case TPathType.eMECirclePath:
                case TPathType.eMECircleShape:
                    // Circle bounds are centre ± FRadius of entry 0. Entry 0 must exist, since
                    // this branch does not check the length.
                    tCoordLine.x1 = FCoordinates[0].Fx - FCoordinates[0].FRadius;
                    tCoordLine.y1 = FCoordinates[0].Fy - FCoordinates[0].FRadius;
                    tCoordLine.x2 = FCoordinates[0].Fx + FCoordinates[0].FRadius;
                    tCoordLine.y2 = FCoordinates[0].Fy + FCoordinates[0].FRadius;
                    break;
                // Arc centres add the box of their arc, which already includes both neighbours. A
                // plain vertex is added on its own only when the next vertex is also plain. A
                // vertex before an arc centre is covered by that arc's box.
                case TPathType.eMEPolyArcPath:
                case TPathType.eMEPolyArcShape:
                    if (FCoordinates.Length != 0)
                    {
                        tCoordLine.x1 = FCoordinates[0].Fx;
                        tCoordLine.y1 = FCoordinates[0].Fy;
                        tCoordLine.x2 = FCoordinates[0].Fx;
                        tCoordLine.y2 = FCoordinates[0].Fy;
                    }

                    {
                        for (int i = 0; i <= FCoordinates.Length - 1; i++)
                        {
                            if (FCoordinates[i].FRadius != 0)
                            {
                                tCoordLine = TranslateUtils.UnionBoundRectBoundRect(tCoordLine, BoundRectOfArc(i));
                            }
                            else
                            {
                                int nextIndex = (i + 1) % FCoordinates.Length;
                                if (FCoordinates[nextIndex].FRadius == 0)
                                {
                                    RT_PCB.TCoordPoint point = default(RT_PCB.TCoordPoint);
                                    point.x = FCoordinates[i].Fx;
                                    point.y = FCoordinates[i].Fy;
                                    tCoordLine = TranslateUtils.UnionBoundRectPoint(tCoordLine, point);
                                }
                            }
                        }

                        break;
                    }
            }

            // Integer division rounds the half-width down, so a width of 5 pads each side by 2.
            // fWidth is used unconverted here, matching the stored coordinate units.
            tCoordLine.x1 -= fWidth / 2;
            tCoordLine.y1 -= fWidth / 2;
            tCoordLine.x2 += fWidth / 2;
            tCoordLine.y2 += fWidth / 2;
            return tCoordLine;
        }

        /// <summary>
        /// Writes the open-path primitives to the log without orthogonalising. The width is printed
        /// once, taken from the first primitive only. After that comes one line per track, or four
        /// lines per arc. Primitives that are neither tracks nor arcs are skipped.
        /// </summary>
        public void ReportPath()
        {
            RT_PCB.IPCB_Primitive[] segments = PathADSegmentList();
            for (int i = 0; i <= segments.Length - 1; i++)
            {
                RT_PCB.IPCB_Primitive segment = segments[i];
                if (segment is RT_PCB.IPCB_Track track)
                {
                    if (i == 0)
                    {
                        TranslateUtils.AddLogMessage("    Width : " + TranslateUtils.MECoordToDisplayUnit(track.GetState_Width()));
                    }

                    TranslateUtils.AddLogMessage("    Track : (" + TranslateUtils.MECoordToDisplayUnit(track.GetState_X1()) + ", " + TranslateUtils.MECoordToDisplayUnit(track.GetState_Y1()) + ") : (" + TranslateUtils.MECoordToDisplayUnit(track.GetState_X2()) + ", " + TranslateUtils.MECoordToDisplayUnit(track.GetState_Y2()) + ")");
                }
                else
                {
                    if (!(segment is RT_PCB.IPCB_Arc arc))
                    {
                        continue;
                    }

                    if (i == 0)
                    {
                        TranslateUtils.AddLogMessage("    Width : " + TranslateUtils.MECoordToDisplayUnit(arc.GetState_LineWidth()));
                    }

                    TranslateUtils.AddLogMessage("    Arc   : Center      : (" + TranslateUtils.MECoordToDisplayUnit(arc.GetState_CenterX()) + ", " + TranslateUtils.MECoordToDisplayUnit(arc.GetState_CenterY()) + ")");
                    TranslateUtils.AddLogMessage("          : Radius      : " + TranslateUtils.MECoordToDisplayUnit(arc.GetState_Radius()));
                    TranslateUtils.AddLogMessage("          : Start Angle : " + TranslateUtils.MEDoubleToStr(arc.GetState_StartAngle()));
                    TranslateUtils.AddLogMessage("          : End Angle   : " + TranslateUtils.MEDoubleToStr(arc.GetState_EndAngle()));
                }
            }
        }

        /// <summary>
        /// True only when the line is neither horizontal, vertical nor exactly diagonal, and |dx|
        /// and |dy| differ by at most 2. For example, dx=10 and dy=8 gives true, and dx=10 and dy=1
        /// gives false.
        /// </summary>
        private static bool ArePointsNearOrtho45(RT_PCB.TCoordPoint pt1, RT_PCB.TCoordPoint pt2)
        {
            bool result = false;
            int dx = Math.Abs(pt1.x - pt2.x);
            int dy = Math.Abs(pt1.y - pt2.y);
            int difference = Math.Abs(dx - dy);
            // Exact horizontals, verticals and diagonals are left as they are, so the split in the
            // segment builders never fires for them.
            if (dx == 0 || dy == 0 || dx == dy)
            {
                return result;
            }

            result = difference <= 2;
            return result;
        }

        /// <summary>
        /// Moves otherEnd so that |dx| equals |dy|, by pushing the shorter axis outward by the
        /// difference in the direction it already points. Example: from (0,0), the end (10,8)
        /// becomes (10,10), and (10,-8) becomes (10,-10).
        /// </summary>
        private static void MoveOtherEndToMakeOrtho45(RT_PCB.TCoordPoint oneEnd, ref RT_PCB.TCoordPoint otherEnd)
        {
            int absDx = Math.Abs(oneEnd.x - otherEnd.x);
            int absDy = Math.Abs(oneEnd.y - otherEnd.y);
            int difference = Math.Abs(absDx - absDy);
            int dx = otherEnd.x - oneEnd.x;
            int dy = otherEnd.y - oneEnd.y;
            // When the X span is longer, the Y coordinate is stretched. Otherwise the X coordinate
            // is, as in (8,10) becoming (10,10). Equal spans never reach here from the callers,
            // because ArePointsNearOrtho45 rejects them.
            if (absDx > absDy)
            {
                if (dy > 0)
                {
                    otherEnd.y += difference;
                }
                else
                {
                    otherEnd.y -= difference;
                }
            }
            else if (dx > 0)
            {
                otherEnd.x += difference;
            }
            else
            {
                otherEnd.x -= difference;
            }
        }
    }

    /// <summary>
    /// Each kind except eMELinePath comes in a path and a shape variant. The constructor forces the
    /// shape variants closed, while all the dispatchers treat the two variants of a kind the same.
    /// </summary>
    public enum TPathType
    {
        eMECirclePath,
        eMECircleShape,
        eMERectPath,
        eMERectShape,
        eMEPolylinePath,
        eMEPolylineShape,
        eMEPolyArcPath,
        eMEPolyArcShape,
        /// <summary>
        /// No builder or BoundRect case handles eMELinePath. It yields empty primitive lists, a
        /// null segment array, and a box around the origin.
        /// </summary>
        eMELinePath
    }
}
