/*
 * Converts polygonal shapes between segment lists, tessellated clipper polygons and plain vertex
 * outlines, finds crossing points between tracks and arcs, and does integer rectangle arithmetic.
 * PolyToolsGraphicalView takes a PolygonalShape from one of several region-like primitives, turns
 * its segments into Track and Arc objects, tessellates it into a single non-hole Contour wrapped
 * in a Polygon, or reads a polygon's first non-hole contour back as straight-line vertices.
 * PrimIntersection checks the ObjectID of two primitives and copies their fields into BaseGeometry
 * value structs before calling the matching arc/arc, arc/track or track/track routine. TRectUtils
 * keeps Left/Bottom/Right/Top rectangles with y growing toward Top, and several of its builders
 * and edits restore edge order through CorrectPoints. All members are static and share no state.
 */
using System;
using Melnotro.Edp;
using RT_PCB;
using Melnotro.Pcb.Common;
using PxUtils;
using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.PolygonClipper;
using Melnotro.Pcb.DataModel;
using Melnotro.Pcb.Tools;
using static Melnotro.Pcb.Common.BaseGeometry;

namespace Melnotro.Pcb
{
    public static class PolyToolsGraphicalView
    {
        /// <summary>
        /// Appends one Track for each line segment and one Arc for each arc segment of aShape to
        /// aSegmentsList, all with width aWidth on aLayer. A null shape leaves the list unchanged.
        /// When allowDuplicates is false, each new primitive is compared against everything the
        /// container holds at that moment, including entries from before this call and entries
        /// added earlier in this loop. A match is disposed instead of inserted. Each check scans
        /// the whole list, so the cost grows with list size times segment count.
        /// </summary>
        public static void FillSegmentsList(PolygonalShape aShape, int aWidth, TV7_LayerWrapper aLayer, Container aSegmentsList, bool allowDuplicates = true)
        {            
            if (aShape == null)
            {
                return;
            }
            
            // Linear scan that skips null and non-Track entries and stops at the first entry that
            // TrackUtils.IsTrackEndsSame accepts.
            bool FindSimilarTrack(Track aTrack) 
            {
                bool vResult = false;
                for (int i = 0, vCount = aSegmentsList.Count(); i < vCount; i++)
                {
                    Primitive vAnotherPrim = (Primitive)aSegmentsList.At(i);
                    if ((vAnotherPrim != null) && (vAnotherPrim is Track))
                    {
                        Track vAnotherTrack = (Track)vAnotherPrim;
                        if (TrackUtils.IsTrackEndsSame(aTrack, vAnotherTrack))
                        {
                            vResult = true;
                            break;
                        }
                    }
                }

                return vResult;
            }

            // Same scan as FindSimilarTrack, applied to Arc entries and using ArcUtils.IsArcsSame.
            bool FindSimilarArc(Arc aArc)
            {
                bool vResult = false;
                for (int i = 0, vCount = aSegmentsList.Count(); i < vCount; i++)
                {
                    Primitive vAnotherPrim = (Primitive)aSegmentsList.At(i);
                    if ((vAnotherPrim != null) && (vAnotherPrim is Arc))
                    {
                        Arc vAnotherArc = (Arc)vAnotherPrim;
                        if (ArcUtils.IsArcsSame(aArc, vAnotherArc))
                        {
                            vResult = true;
                            break;
                        }
                    }
                }

                return vResult;
            }

            Track vObject;
            Arc vPrimitive;

            // A line segment takes its end point from Segments[i + 1], so the segment array must
            // hold a closing entry at index PointCount, as GetPolyshapeFromGPC writes. Segments
            // whose kind is neither line nor arc add nothing.
            for (int i = 0, vCount = aShape.PointCount; i < vCount; i++)
            {
                if (aShape.Segments[i].Kind == TPolySegmentType.eSegmentLine)
                {
                    vObject = new Track();
                    vObject.x1 = aShape.Segments[i].vx;
                    vObject.y1 = aShape.Segments[i].vy;
                    vObject.x2 = aShape.Segments[i + 1].vx;
                    vObject.y2 = aShape.Segments[i + 1].vy;
                    vObject.Width = (PCBCoord.TPCBCoord)aWidth;
                    vObject.Layer = aLayer;
                    if (!allowDuplicates && FindSimilarTrack(vObject))
                    {
                        // The rejected track never reaches the list and is disposed here.
                        vObject?.Dispose();
                    }
                    else
                    {
                        aSegmentsList.Insert(vObject);
                    }
                }
                else if (aShape.Segments[i].Kind == TPolySegmentType.eSegmentArc)
                {
                    vPrimitive = new Arc();
                    vPrimitive.Angle1 = aShape.Segments[i].Angle1;
                    vPrimitive.Angle2 = aShape.Segments[i].Angle2;
                    vPrimitive.x = aShape.Segments[i].cx;
                    vPrimitive.y = aShape.Segments[i].cy;
                    vPrimitive.Radius = aShape.Segments[i].Radius;
                    vPrimitive.LineWidth = aWidth;
                    vPrimitive.Layer = aLayer;
                    if (!allowDuplicates && FindSimilarArc(vPrimitive))
                    {
                        vPrimitive?.Dispose();
                    }
                    else
                    {
                        aSegmentsList.Insert(vPrimitive);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the outline held by a region-like primitive, or null for a null input or any
        /// kind not listed. The first four kinds are matched by ObjectID and the last three by
        /// runtime type. A primitive that matches an earlier test therefore never reaches a later
        /// one. The result is the value of the primitive's own shape property.
        /// </summary>
        public static PolygonalShape GetPolygonalShapeFromPrimitive(Primitive aPrimitive)
        {
            PolygonalShape vPolygon = null;
            if (aPrimitive is null)
            {
                return vPolygon;
            }

            if (aPrimitive.ObjectID == TObjectId.eSignalLayerPolygonObject)
            {
                vPolygon = ((SignalLayerPolygon)aPrimitive).Shape;
            }
            else if (aPrimitive.ObjectID == TObjectId.ePolyObject)
            {
                vPolygon = ((PolyRegion)aPrimitive).PolyShape;
            }
            else if (aPrimitive.ObjectID == TObjectId.eComponentBodyObject)
            {
                vPolygon = ((ComponentBody)aPrimitive).PolyShape;
            }
            else if (aPrimitive.ObjectID == TObjectId.eBoardOutlineObject)
            {
                vPolygon = ((BoardOutline)aPrimitive).Shape;
            }
            else if (aPrimitive is ConfinementConstraint)
            {
                vPolygon = ((ConfinementConstraint)aPrimitive).Region.Polyshape;
            }
            else if (aPrimitive is ViaStitchingSU)
            {
                vPolygon = ((ViaStitchingSU)aPrimitive).PolyShape;
            }
            else if (aPrimitive is AbstractAccordionObject)
            {
                vPolygon = ((AbstractAccordionObject)aPrimitive).BoundingPolygon;
            }
            return vPolygon;
        }

        /// <summary>
        /// Bounds cover only the vertex coordinates vx and vy of indices 0 to PointCount - 1. Arc
        /// bulges between vertices are not included. An empty shape yields an all-zero rectangle.
        /// </summary>
        public static void GetPolygonalShapeBoundingRectangle(PolygonalShape aPoly, ref int lx, ref int ly, ref int hx, ref int hy)
        {
            if (aPoly.PointCount == 0)
            {
                lx = 0; ly = 0; hx = 0; hy = 0;
                return;
            }
            
            // Low bounds start high and high bounds start at zero, so the first vertex pulls lx
            // and ly down.
            hy = 0;
            ly = 999990000;
            lx = 999990000;
            hx = 0;

            for (int i = 0, vCount = aPoly.PointCount; i < vCount; i++)
            {
                if (aPoly.Segments[i].vx > hx) { hx = aPoly.Segments[i].vx; }
                if (aPoly.Segments[i].vx < lx) { lx = aPoly.Segments[i].vx; }
                if (aPoly.Segments[i].vy > hy) { hy = aPoly.Segments[i].vy; }
                if (aPoly.Segments[i].vy < ly) { ly = aPoly.Segments[i].vy; }
            }
        }

        /// <summary>
        /// Builds one contour. A line segment contributes its start vertex, and an arc segment is
        /// expanded into points by ContourMaker at the arcApprox resolution. The sign of the
        /// shape's signed area, combined with each arc edge's H value, decides whether the
        /// tessellated points are kept inside or outside the true arc. Returns null when no vertex
        /// was produced.
        /// </summary>
        public static Polygon CreateGPCPolygonFromPolygonalShape(PolygonalShape aShape, int arcApprox)
        {
            // Determine if there are arcs that should be tessellated inside or outside.
            // Inside arcs are those arcs that are convex for the region. 
            // Outside arcs are those that cause concavities
            bool IsClockWiseArc(TPolySegment seg1)
            {
                // Degrees-to-radians factor (pi / 180), because Angle1 and Angle2 are in degrees.
                const double deg2rad = 0.017453292519943295;
                double cx1, cy1, cx2, cy2, sine, cosine;

                (sine, cosine) = (Math.Sin(deg2rad * seg1.Angle1), Math.Cos(deg2rad * seg1.Angle1));
                cx1 = seg1.Radius * cosine + seg1.cx;
                cy1 = seg1.Radius * sine + seg1.cy;

                (sine, cosine) = (Math.Sin(deg2rad * seg1.Angle2), Math.Cos(deg2rad * seg1.Angle2));
                cx2 = seg1.Radius * cosine + seg1.cx;
                cy2 = seg1.Radius * sine + seg1.cy;

                // The arc runs clockwise when the Angle1 end point lies farther from the segment's
                // start vertex than the Angle2 end point. Example: centre (0,0), radius 10, Angle1
                // = 0, Angle2 = 90 and start vertex (0,10). The Angle1 point (10,0) gives a
                // squared distance of 200, and the Angle2 point (0,10) gives 0. The result is
                // true, so tessellation runs from 90 back to 0.
                return ((Math.Pow(cx1 - seg1.vx, 2) + Math.Pow(cy1 - seg1.vy, 2)) > (Math.Pow(cx2 - seg1.vx, 2) + Math.Pow(cy2 - seg1.vy, 2)));

            }

            ContourMaker contourMaker = new ContourMaker();

            contourMaker.ArcResolution = arcApprox;

            Contour polycontour = new Contour(0);
            // Reserves about 20 points per segment so that arc tessellation rarely needs to grow
            // the contour.
            polycontour.SetCapacity(aShape.PointCount * 20);

            // Gives +1 or -1 by winding, or 0 for a degenerate shape. With 0 every product below
            // is 0, which is not negative, so every arc uses inside bounds.
            float orientation = (float)Math.Sign(aShape.GetSignedArea());

            TArcTessBounds tessBound;
            for (int i = 0, vCount = aShape.PointCount; i < vCount; i++)
            {
                TPolySegment seg1 = aShape.Segments[i];
                if (seg1.Kind == TPolySegmentType.eSegmentLine)
                {
                    polycontour.AddVertex(RT_Geometry.Point2D(seg1.vx, seg1.vy), true);
                }
                else
                {
                    // An arc whose H sign is opposite to the shape's winding gets outside bounds,
                    // and every other arc gets inside bounds.
                    if ((orientation * aShape.Edge[i].H) < 0)
                    {
                        tessBound = TArcTessBounds.atbOutside;
                    }
                    else
                    {
                        tessBound = TArcTessBounds.atbInside;
                    }
                    if (IsClockWiseArc(seg1))
                    {
                        // For a clockwise arc the angles are passed swapped, Angle2 then Angle1,
                        // with the flag true. The other branch passes them in stored order with
                        // false.
                        contourMaker.AddArcToPolyContour(polycontour, seg1.Angle2, seg1.Angle1, seg1.cx, seg1.cy, seg1.Radius, true, (PolygonClipperTypes.TArcTessBounds)tessBound);
                    }
                    else
                    {
                        contourMaker.AddArcToPolyContour(polycontour, seg1.Angle1, seg1.Angle2, seg1.cx, seg1.cy, seg1.Radius, false, (PolygonClipperTypes.TArcTessBounds)tessBound);
                    }
                }
            }

            if (polycontour.Count() == 0)
            {
                return null;
            }

            return CreateGPCPolygonFromContour(polycontour);
        }

        /// <summary>
        /// Wraps a contour as the only contour of a new Polygon, marked with hole flag 0.
        /// GetPolyshapeFromGPC treats flag 0 as a non-hole outline. Returns null for an empty
        /// contour.
        /// </summary>
        public static Polygon CreateGPCPolygonFromContour(Contour aContour)
        {

            if (aContour.Count() == 0)
            {
                return null;
            }

            // SetHole is applied to the Replicate result rather than to aContour.
            Contour contour = aContour.Replicate();
            contour.SetHole(0);

            Polygon Result = new Polygon(0);
            Result.AddContour(contour);
            return Result;
        }

        /// <summary>
        /// Reads only the first contour whose hole flag is 0 and returns it as vertex-only
        /// segments. All other contours are ignored. When there is no such contour, the result is
        /// an empty PolygonalShape.
        /// </summary>
        public static PolygonalShape GetPolyshapeFromGPC(Polygon aPolygon)
        {
            PolygonalShape Result = new PolygonalShape();

            for (int i = 0, vCount = aPolygon.Count(); i < vCount; i++)
            {
                Contour contour = aPolygon.GetContour(i);
                if (contour.GetHole() == 0)
                {
                    Result.SetState_PointCount(contour.Count());
                    for (int j = 0, vCount1 = contour.Count(); j < vCount1; j++)
                    {
                        RT_Geometry.TPoint2D vertex = contour.GetVertex(j);
                        // Only vx and vy are set, and the other segment fields keep their
                        // defaults. Coordinates are truncated toward zero, so 12.9 becomes 12 and
                        // -12.9 becomes -12.
                        Result.Segments[j] = new TPolySegment { vx = (int)Math.Truncate(vertex.x), vy = (int)Math.Truncate(vertex.y) };
                    }
                    // Copies the first vertex into index PointCount to close the outline.
                    // FillSegmentsList reads this entry through Segments[i + 1].
                    Result.Segments[Result.PointCount] = Result.Segments[0];
                    return Result;
                }
            }

            return Result;
        }
    }

    public static class PrimIntersection
    {
        /// <summary>
        /// Copies both arcs into ThinArcType structs and completes them with ArcPnts and
        /// ArcRectangle before IntArcs computes up to two crossing points. Both output angles are
        /// measured about arc1's centre. intersectAngle2 is written only when two points are found,
        /// and intersectAngle1 only when at least one is found. Returns true for one or more
        /// crossings.
        /// </summary>
        public static bool ArcArcInterSection(Arc arc1, Arc arc2, ref double intersectAngle1, ref double intersectAngle2, ref GeoPointType intP1, ref GeoPointType intP2, ref int intersectCount)
        {
            ThinArcType arc1Type;
            arc1Type = default(ThinArcType);
            ThinArcType arc2Type;
            arc2Type = default(ThinArcType);
            RectType arc1Rect;
            arc1Rect = default(RectType);
            RectType arc2Rect;
            arc2Rect = default(RectType);

            Arc vFirstArc = arc1;
            arc1Type.Angle1 = vFirstArc.Angle1;
            arc1Type.Angle2 = vFirstArc.Angle2;
            arc1Type.Radius = vFirstArc.Radius;
            arc1Type.Cx = vFirstArc.x;
            arc1Type.Cy = vFirstArc.y;

            Arc vSecondArc = arc2;
            arc2Type.Angle1 = vSecondArc.Angle1;
            arc2Type.Angle2 = vSecondArc.Angle2;
            arc2Type.Radius = vSecondArc.Radius;
            arc2Type.Cx = vSecondArc.x;
            arc2Type.Cy = vSecondArc.y;

            BaseGeometry.ArcPnts(ref arc1Type);
            BaseGeometry.ArcPnts(ref arc2Type);
            BaseGeometry.ArcRectangle(ref arc1Type, ref arc1Rect);
            BaseGeometry.ArcRectangle(ref arc2Type, ref arc2Rect);

            BaseGeometry.IntArcs(arc1Type, arc2Type, arc1Rect, arc2Rect, ref intP1, ref intP2, ref intersectCount);

            if (intersectCount > 0)
            {
                // GetAngleFromPoints receives the crossing point first and the centre second.
                intersectAngle1 = BaseGeometry.GetAngleFromPoints(intP1.x, intP1.y, arc1.x, arc1.y);
            }

            if (intersectCount > 1)
            {
                intersectAngle2 = BaseGeometry.GetAngleFromPoints(intP2.x, intP2.y, arc1.x, arc1.y);
            }

            return (intersectCount > 0);
        }

        /// <summary>
        /// Gets the intersection between TArc and TTrack
        /// </summary>
        public static bool ArcTrackIntersection(Arc arc, Track track, ref double intersectAngle1, ref double intersectAngle2, ref GeoPointType intP1, ref GeoPointType intP2, ref int intersectCount)
        {
            LineType lin1;
            lin1 = default(LineType);
            ThinArcType arc1;
            arc1 = default(ThinArcType);

            // vLine and vArc are ref locals that alias lin1 and arc1, so these assignments fill
            // the structs later passed to IntArcLine. Only the centre, radius and angles are set;
            // ArcPnts is not run on this struct, unlike the arc/arc path.
            ref LineType vLine = ref lin1; 
            vLine.x1 = track.x1;
            vLine.y1 = track.y1;
            vLine.x2 = track.x2;
            vLine.y2 = track.y2;

            ref ThinArcType vArc = ref arc1;
            vArc.Radius = arc.Radius;
            vArc.Angle1 = arc.Angle1;
            vArc.Angle2 = arc.Angle2;
            vArc.Cx = arc.x;
            vArc.Cy = arc.y;

            // The count starts at zero, so the angle outputs are written only when IntArcLine
            // reports crossings.
            intersectCount = 0;

            BaseGeometry.IntArcLine(arc1, lin1, ref intP1, ref intP2, ref intersectCount);

            if (intersectCount > 0)
            {
                intersectAngle1 = BaseGeometry.GetAngleFromPoints(intP1.x, intP1.y, arc1.Cx, arc1.Cy);
            }


            if (intersectCount > 1)
            {
                intersectAngle2 = BaseGeometry.GetAngleFromPoints(intP2.x, intP2.y, arc1.Cx, arc1.Cy);
            }

            return intersectCount > 0;
        }

        /// <summary>
        /// Converts both tracks to LineType and asks LineLineInt for one crossing point.
        /// intersectCount becomes 0 or 1, and no angle is produced.
        /// </summary>
        public static bool TrackTrackInterSection(Track track1, Track track2, ref GeoPointType point, ref int intersectCount)
        {
            LineType linex;
            linex = default(LineType);
            LineType liney;
            liney = default(LineType);
            bool intersects = false;

            LineTypeConverter.TrackToLineType(track1, ref linex);
            LineTypeConverter.TrackToLineType(track2, ref liney);
            // The flag passed as true is part of the LineLineInt contract. The result comes back
            // in intersects.
            BaseGeometry.LineLineInt(linex, liney, true, ref point, ref intersects);

            if (intersects)
            {
                intersectCount = 1;
            }
            else
            {
                intersectCount = 0;
            }


            return intersects;

        }


        /// <summary>
        /// Returns false with all ref outputs untouched when either primitive is null or is neither
        /// a track nor an arc. Mixed pairs always pass the arc first, so the angles are measured
        /// about the arc's centre whichever argument holds it. For two tracks only intP1 and
        /// intersectCount are set.
        /// </summary>
        public static bool PrimPrimIntersection(Primitive p1, Primitive p2, ref double intersectAngle1, ref double intersectAngle2, ref GeoPointType intP1, ref GeoPointType intP2, ref int intersectCount)
        {
            bool vResult = false;

            if (p1 is null || p2 is null)
            {
                return vResult;
            }

            if (!((p1.ObjectID == TObjectId.eTrackObject) || (p1.ObjectID == TObjectId.eArcObject)))
            {
                return vResult;
            }
            if (!((p2.ObjectID == TObjectId.eTrackObject) || (p2.ObjectID == TObjectId.eArcObject)))
            {
                return vResult;
            }

            if ((p1.ObjectID == TObjectId.eArcObject) && (p2.ObjectID == TObjectId.eArcObject))
            {
                vResult = ArcArcInterSection((Arc)p1, (Arc)p2, ref intersectAngle1, ref intersectAngle2, ref intP1, ref intP2, ref intersectCount);
            }
            else if ((p1.ObjectID == TObjectId.eTrackObject) && (p2.ObjectID == TObjectId.eTrackObject))
            {
                vResult = TrackTrackInterSection((Track)p1, (Track)p2, ref intP1, ref intersectCount);
            }
            else if ((p1.ObjectID == TObjectId.eTrackObject) && (p2.ObjectID == TObjectId.eArcObject))
            {
                vResult = ArcTrackIntersection((Arc)p2, (Track)p1, ref intersectAngle1, ref intersectAngle2, ref intP1, ref intP2, ref intersectCount);
            }
            else if ((p1.ObjectID == TObjectId.eArcObject) && (p2.ObjectID == TObjectId.eTrackObject))
            {
                vResult = ArcTrackIntersection((Arc)p1, (Track)p2, ref intersectAngle1, ref intersectAngle2, ref intP1, ref intP2, ref intersectCount);
            }
            return vResult;
        }

    }
    internal static class LineTypeConverter
    {
        /// <summary>
        /// Copies only the end points; track width plays no part in the intersection tests.
        /// </summary>
        public static void TrackToLineType(Track aTrack, ref LineType aLineType)
        {
            aLineType.x1 = aTrack.x1;
            aLineType.y1 = aTrack.y1;
            aLineType.x2 = aTrack.x2;
            aLineType.y2 = aTrack.y2;
        }
    }

    public static class TRectUtils
    {
        public static TCoordRectWrapper SetRect(int left , int bottom, int right, int top)
        {
            TCoordRectWrapper rect;
            rect = default(TCoordRectWrapper);
            rect.Left = left;
            rect.Bottom = bottom;
            rect.Right = right;
            rect.Top = top;
            CorrectPoints(ref rect);
            return rect;
        }

        /// <summary>
        /// CorrectPoints then orders the edges, so the two locations may be given in either order.
        /// </summary>
        public static TCoordRectWrapper SetRect(TCoordPointWrapper pt1 , TCoordPointWrapper pt2)
        {
            TCoordRectWrapper rect;
            rect = default(TCoordRectWrapper);
            rect.Location1 = pt1.Value;
            rect.Location2 = pt2.Value;
            CorrectPoints(ref rect);
            return rect;
        }

        /// <summary>
        /// Half sizes use integer division, so an odd size loses one unit. With width 5 and centre
        /// x 10, Left is 8 and Right is 12, a width of 4. No CorrectPoints is applied.
        /// </summary>
        public static TCoordRectWrapper SetRectWithCenterDim(int centerPtX , int centerPtY , int width , int height)
        {
            return new TCoordRectWrapper { Left = centerPtX - (width / 2), Bottom = centerPtY - (height / 2), Right = centerPtX + (width / 2), Top = centerPtY + (height / 2) };
        }

        public static TCoordRectWrapper SetRectWithCornerDim(int left , int bottom , int width , int height)
        {
            // Edges are taken as given, with no CorrectPoints, so a negative width or height
            // leaves Right below Left or Top below Bottom.
            return new TCoordRectWrapper { Left = left, Bottom = bottom, Right = left + width, Top = bottom + height };
        }

        public static int GetWidth(TCoordRectWrapper rect)
        {
            return rect.Right - rect.Left;
        }

        public static int GetHeight(TCoordRectWrapper rect)
        {
            return rect.Top - rect.Bottom;
        }

        public static TCoordPointWrapper GetCenterPoint(TCoordRectWrapper rect)
        {
            // Integer division truncates toward zero. For example, Left 1 and Right 4 give x = 2.
            return new TCoordPointWrapper { x = (rect.Left + rect.Right) / 2, y = (rect.Bottom + rect.Top) / 2 };
        }

        public static bool RectsEqual(TCoordRectWrapper rect1,  TCoordRectWrapper rect2)
        {
            return (rect1.Top == rect2.Top) && (rect1.Bottom == rect2.Bottom) && (rect1.Left == rect2.Left) && (rect1.Right == rect2.Right);
        }

        public static TCoordPointWrapper GetLowerLeftCorner(TCoordRectWrapper rect)
        {
            return new TCoordPointWrapper { x = rect.Left, y = rect.Bottom };
        }

        /// <summary>
        /// Only a strict gap separates two rectangles, so shared edges count as intersecting. For
        /// example, rect1.Right = 10 and rect2.Left = 10 give true.
        /// </summary>
        public static bool DoRectsIntersect(TCoordRectWrapper rect1, TCoordRectWrapper rect2)
        {
            bool intersect = false;
            if (rect1.Left > rect2.Right)
            {
                return intersect;
            }

            if (rect2.Left > rect1.Right)
            {
                return intersect;
            }

            if (rect1.Bottom > rect2.Top)
            {
                return intersect;
            }

            if (rect2.Bottom > rect1.Top)
            {
                return intersect;
            }

            intersect = true;
            return intersect;
        }

        /// <summary>
        /// True when any edge of testRect extends past region, so a partly overlapping rectangle
        /// counts as outside. This is the exact negation of IsRectOnOrIn(testRect, region).
        /// </summary>
        public static bool IsRectOutsideRect(TCoordRectWrapper testRect, TCoordRectWrapper region)
        {
            return ((testRect.Left < region.Left) || (testRect.Bottom < region.Bottom) ||
                     (testRect.Right > region.Right) || (testRect.Top > region.Top));
        }

        public static bool IsPointIn(TCoordRectWrapper rect, TCoordPointWrapper pt)
        {
            // Strict interior test: a point on an edge is not counted.
            return (pt.x > rect.Left) && (pt.y > rect.Bottom) && (pt.x < rect.Right) && (pt.y < rect.Top);
        }

        public static bool IsPointOnOrIn(TCoordRectWrapper rect, TCoordPointWrapper pt)
        {
            return (pt.x >= rect.Left) && (pt.y >= rect.Bottom) && (pt.x <= rect.Right) && (pt.y <= rect.Top);
        }

        /// <summary>
        /// Grows the rectangle by hitSize on every side before testing. For example, a point with x
        /// = -3 and hitSize 3 passes the Left = 0 check.
        /// </summary>
        public static bool IsPointOnOrIn(TCoordRectWrapper rect,  TCoordPointWrapper point,  int hitSize)
        {
            bool isOnOrIn;
            if ((point.x + hitSize >= rect.Left) && (point.y + hitSize >= rect.Bottom) && (point.x - hitSize <= rect.Right) && (point.y - hitSize <= rect.Top))
            {
                isOnOrIn = true;
            }
            else
            {
                isOnOrIn = false;
            }
            return isOnOrIn;
        }

        public static bool IsRectOnOrIn(TCoordRectWrapper sourceRect,  TCoordRectWrapper targetRect)
        {
           return ((sourceRect.Left >= targetRect.Left) && (sourceRect.Bottom >= targetRect.Bottom) && (sourceRect.Right <= targetRect.Right) && (sourceRect.Top <= targetRect.Top));
        }

        /// <summary>
        /// Swaps edges so that Bottom &lt;= Top and Left &lt;= Right. Many methods here assume this
        /// order.
        /// </summary>
        public static void CorrectPoints(ref TCoordRectWrapper rect)
        {
            int tmpRect;

            if (rect.Top < rect.Bottom)
            {
                tmpRect = rect.Top;
                rect.Top = rect.Bottom;
                rect.Bottom = tmpRect;
            }

            if (rect.Right < rect.Left)
            {
                tmpRect = rect.Right;
                rect.Right = rect.Left;
                rect.Left = tmpRect;
            }
        }

        /// <summary>
        /// Rotates counter-clockwise about pivotPt by whole quarter turns, using angle / 90
        /// truncated. For example, 135 gives one turn, and angles from 1 to 89 give none but still
        /// pass through CorrectPoints. Each turn maps (x, y) to (-y, x). Example: rect L0 B0 R10 T5
        /// with pivot (0,0) and angle 90 becomes L0 B0 R-5 T10. CorrectPoints then turns that into
        /// L-5 B0 R0 T10.
        /// </summary>
        public static void RotateBy90(ref TCoordRectWrapper rect, TCoordPointWrapper pivotPt, double angle)
        {
            if (angle != 0)
            {
                TCoordRectWrapper localRect = rect;
                localRect.Left = localRect.Left - pivotPt.x;
                localRect.Right = localRect.Right - pivotPt.x;
                localRect.Bottom = localRect.Bottom - pivotPt.y;
                localRect.Top = localRect.Top - pivotPt.y;

                int numRotations = (int)Math.Truncate(angle / 90);
                for (int i = 0; i < numRotations; i++)
                {
                    // Edges can be inverted between turns; CorrectPoints after the loop restores
                    // their order.
                    int localTemp = localRect.Bottom;
                    localRect.Bottom = localRect.Left;
                    localRect.Left = localTemp;
                    localRect.Left *= -1;

                    localTemp = localRect.Top;
                    localRect.Top = localRect.Right;
                    localRect.Right = localTemp;
                    localRect.Right *= -1;
                }
                localRect.Left = localRect.Left + pivotPt.x;
                localRect.Right = localRect.Right + pivotPt.x;
                localRect.Bottom = localRect.Bottom + pivotPt.y;
                localRect.Top = localRect.Top + pivotPt.y;
                CorrectPoints(ref localRect);
                rect = localRect;
            }
        }

        /// <summary>
        /// Each delta moves one edge. Shrinking past zero size swaps edges back into order rather
        /// than producing an inverted rectangle.
        /// </summary>
        public static void Resize(ref TCoordRectWrapper rect, int deltaLeft, int deltaBottom, int deltaRight, int deltaTop)
        {
            rect.Left = rect.Left + deltaLeft;
            rect.Bottom = rect.Bottom + deltaBottom;
            rect.Right = rect.Right + deltaRight;
            rect.Top = rect.Top + deltaTop;
            CorrectPoints(ref rect);
        }

        /// <summary>
        /// Bounding box of both rectangles. An all-zero rectangle is treated like any other, so it
        /// extends the union to include the origin.
        /// </summary>
        public static TCoordRectWrapper Union(TCoordRectWrapper rect1, TCoordRectWrapper rect2)
        {
            int tL , tB, tT, tR;
            TCoordRectWrapper vResult;
            vResult = default(TCoordRectWrapper);
            tL = Math.Min(rect1.Left, rect2.Left);
            tB = Math.Min(rect1.Bottom, rect2.Bottom);
            tR = Math.Max(rect1.Right, rect2.Right);
            tT = Math.Max(rect1.Top, rect2.Top);

            vResult.Left = tL;
            vResult.Bottom = tB;
            vResult.Right = tR;
            vResult.Top = tT;
            
            return vResult;
        }

        /// <summary>
        /// Writes the overlap into rect1 only when it is non-empty, and leaves rect1 unchanged when
        /// returning false. Touching edges give a zero-width overlap and true.
        /// </summary>
        public static bool Intersect(ref TCoordRectWrapper rect1, TCoordRectWrapper rect2)
        {
            int tL = Math.Max(rect1.Left, rect2.Left);
            int tB = Math.Max(rect1.Bottom, rect2.Bottom);
            int tR = Math.Min(rect1.Right, rect2.Right);
            int tT = Math.Min(rect1.Top, rect2.Top);

            if ((tL > tR) || (tB > tT))
            {
                return false;
            }

            rect1.Left = tL;
            rect1.Bottom = tB;
            rect1.Right = tR;
            rect1.Top = tT;
            return true;
        }

        public static void Translate(ref TCoordRectWrapper rect, int deltaX, int deltaY)
        {
            rect.Top = rect.Top + deltaY;
            rect.Bottom = rect.Bottom + deltaY;
            rect.Left = rect.Left + deltaX;
            rect.Right = rect.Right + deltaX;
        }

        public static bool IsZero(TCoordRectWrapper rect)
        {
            bool isZero = false;
        
            if (((rect.Bottom == 0) && (rect.Top == 0)) && ((rect.Right == 0) && (rect.Left == 0)))
            {
                isZero = true;
            }

            return isZero;
        }

        public static int Area(TCoordRectWrapper rect)
        {
            return TRectUtils.GetHeight(rect) * TRectUtils.GetWidth(rect);
        }

        /// <summary>
        /// Clamps each of x1, x2, y1 and y2 separately into its min..max range, without reordering
        /// edges. For example, x1 = -5 with minX = 0 becomes 0.
        /// </summary>
        public static void ClipRectToMinMaxCoord(int minX, int minY, int maxX, int maxY, ref TCoordRectWrapper rect)
        {
            if (rect.x1 < minX)
            {
                rect.x1 = minX;
            }
            else if (rect.x1 > maxX)
            {
                rect.x1 = maxX;
            }

            if (rect.x2 < minX)
            {
                rect.x2 = minX;
            }
            else if (rect.x2 > maxX)
            {
                rect.x2 = maxX;
            }

            if (rect.y1 > maxY)
            {
                rect.y1 = maxY;
            }
            else if (rect.y1 < minY)
            {
                rect.y1 = minY;
            }

            if (rect.y2 > maxY)
            {
                rect.y2 = maxY;
            }
            else if (rect.y2 < minY)
            {
                rect.y2 = minY;
            }
        }

        /// <summary>
        /// Moves every edge outward by aDelta. A negative aDelta shrinks, and Resize reorders any
        /// edges that cross. Example: L0 R10 with aDelta -6 gives L6 R4, which becomes L4 R6.
        /// </summary>
        public static void Inflate(ref TCoordRectWrapper aRect, int aDelta)
        {
            TRectUtils.Resize(ref aRect, -aDelta, -aDelta, aDelta, aDelta);
        }
    }
}
