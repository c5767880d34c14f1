/*
 * Builds teardrop outlines as polygon-clipper contours that fill the joint where a track or arc
 * meets a round pad, a pad outline, a crossing track, or several tracks at one node. The public
 * entry points read percentage sizes from the teardrop options and turn them into absolute lengths
 * and widths. They then call the private builders (ToCircle, ToLine, ToPolygonContours) or build
 * the junction ring directly. Each builder intersects the track centerline and its side lines with
 * the target shape, moves the chosen points outward along the track, and joins them pairwise
 * through AddEdge. AddEdge gives straight segments for the linear style and sampled quadratic
 * curves otherwise. Most builders return null when the needed intersections do not exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.Tools.Common;
using Melnotro.PolygonClipper;
using static Melnotro.Pcb.Common.BaseGeometry;
using static Melnotro.Pcb.Common.RT_Geometry;

namespace Melnotro.Pcb.Tools.Teardrops
{
    /// <summary>
    /// Holds the shared constants and geometry helpers used by the nested TTeardropContourMaker
    /// builders.
    /// </summary>
    public static class TeardropContourMaker
    {
        /// <summary>
        /// Parameter step handed to IterateOnQuadraticCurve by AddEdge and by the junction builder
        /// when sampling fillet curves.
        /// </summary>
        public const double cFilletCurveStep = 0.1;
        /// <summary>
        /// Expansion passed to ContourMaker.MakeContour when TrackToPadContours outlines a pad; the
        /// value is negative.
        /// </summary>
        public const Int16 cPadContourExpansion = -1200;
        public const Int16 cTrackContourExpansion = -1500;
        public const Int16 cContourOptimizationTolerance = 1000;
        /// <summary>
        /// Arc resolution given to the ContourMaker that outlines pads in TrackToPadContours.
        /// </summary>
        public const Int16 cContourBuilderArcResolution = 1000;
        /// <summary>
        /// CheckFilter uses this as a cosine threshold between two track directions; 0.99
        /// corresponds to an angle of roughly 8.1 degrees.
        /// </summary>
        public const Double cTrackLengthExpansionFactor = 0.99;
        /// <summary>
        /// Threshold for the clockwise angle at a junction corner: below it the corner gets a
        /// curve, otherwise the node point is added instead.
        /// </summary>
        public const Byte cTJunctionToleranceAngle = 170;

        /// <summary>
        /// Converts percentage sizes to absolute ones. The base w is the circle diameter when
        /// useDiameter is set and the track width otherwise, and Length is w times the percentage
        /// over 100. For example, a 2000-wide track at 150% gives Length 3000. A negative width
        /// percentage yields Width -1, which later makes ParallelProjection return without changes.
        /// </summary>
        private static RT_PCB.TTeardropObjectSize ConvSize(RT_PCB.TTeardropObjectSize sizePercent, CircleType circle, Double trackWidth, Boolean useDiameter)
        {
            RT_PCB.TTeardropObjectSize res = new RT_PCB.TTeardropObjectSize();
            // TrackToPadContours passes an empty circle here together with useDiameter false, so
            // only trackWidth is read on that path.
            Double w = useDiameter ? circle.Radius * 2 : trackWidth;
            res.Length = w * sizePercent.Length * 0.01;
            if (sizePercent.Width < 0)
                res.Width = -1;
            else
                if (useDiameter)
                    res.Width = w * sizePercent.Width * 0.01;
                else
                    res.Width = w * sizePercent.Width * 0.01;
            return res;
        }

        /// <summary>
        /// Appends one side of a teardrop from point1 to point2 to the contour. With the linear
        /// style it adds just the two endpoints rounded to whole coordinates and ignores control.
        /// Any other style samples the quadratic curve point1, control, point2. Callers add two
        /// edges per contour in traversal order, so the argument order sets the winding.
        /// </summary>
        private static void AddEdge(PolygonClipper_intf.IContour contour, RT_PCB.ITeardropOptions options,
            GeoPointType point1, GeoPointType point2, GeoPointType control)
        {
            if (options.GetState_Style() == RT_PCB.TTeardropStyleEx.RT_Teardrop_Style_Linear)
            {
                contour.AddVertex(Point2D(Math.Round(point1.x), Math.Round(point1.y)), false);
                contour.AddVertex(Point2D(Math.Round(point2.x), Math.Round(point2.y)), false);
                return;
            }
            TeardropUtils.IterateOnQuadraticCurve(point1, control, point2, cFilletCurveStep, contour.AddVertex);
        }

        /// <summary>
        /// Treats lines as parallel when their unit directions have an absolute dot product above
        /// 0.999, about 2.6 degrees. The absolute value means opposite directions also count, which
        /// lets the junction builder find the straight-through pair of a T.
        /// </summary>
        private static bool IsParallel(LineType line1, LineType line2)
        {
            var dir1 = (line1.P2 - line1.P1).Normal();
            var dir2 = (line2.P2 - line2.P1).Normal();
            return Math.Abs(dir1.Dot(dir2)) > 0.999;
        }

        /// <summary>
        /// Looks for a shared endpoint by exact equality over all four endpoint pairings. It
        /// returns true when no endpoint is shared, or when both tracks leave the common point in
        /// almost the same direction. TrackJunctionContour drops any track for which this returns
        /// true against an already kept track.
        /// </summary>
        private static bool CheckFilter(LineType line1, LineType line2)
        {
            GeoPointType common, end1, end2;
            if (line1.P1 == line2.P1)
            {
                common = line1.P1;
                end1 = line1.P2;
                end2 = line2.P2;
            }
            else if (line1.P2 == line2.P1)
            {
                common = line1.P2;
                end1 = line1.P1;
                end2 = line2.P2;
            }
            else if (line1.P1 == line2.P2)
            {
                common = line1.P1;
                end1 = line1.P2;
                end2 = line2.P1;
            }
            else if (line1.P2 == line2.P2)
            {
                common = line1.P2;
                end1 = line1.P1;
                end2 = line2.P1;
            }
            else
                return true;

            // Both vectors point from a far end toward the common point, so a dot product near 1
            // means the tracks overlap instead of diverging.
            var dir1 = (common - end1).Normal();
            var dir2 = (common - end2).Normal();
            return dir1.Dot(dir2) > cTrackLengthExpansionFactor;
        }

        /// <summary>
        /// Static builders: the private ones compute geometry from absolute sizes, and the public
        /// ones adapt option percentages and board primitives to them.
        /// </summary>
        public class TTeardropContourMaker
        {
            /// <summary>
            /// Builds up to two teardrops where a line or an arc (exactly one is non-null) crosses
            /// a circle. Each centerline crossing is an entry point, and moving it outward along
            /// the track by size.Length gives the origin. The track's two side points at the origin
            /// are found next. A helper circle around the origin cut with the pad circle gives the
            /// side attachment points. Those are narrowed by parallel projection, and Bezier
            /// controls are added for curved styles.
            /// </summary>
            private static PolygonClipper_intf.IContour[] ToCircle(
                ThinArcType? arc, LineType? line, 
                int width, CircleType circle, RT_PCB.TTeardropObjectSize size, RT_PCB.ITeardropOptions options)
            {
                // Receives the number of crossings from each CircleCircleInt call.
                int count1 = 0;
                CircleType extCircle = new CircleType();
                // Row i is one teardrop. Column 0 of origin is the moved centerline point and
                // columns 1 and 2 are the side points. Column 0 of entry is the centerline
                // crossing on the circle and columns 1 and 2 are the side attachment points.
                // control holds one point per side.
                GeoPointType[,] origin = new GeoPointType[2, 3], entry = new GeoPointType[2, 3], control = new GeoPointType[2, 2];
                var center = TeardropUtils.GeoPoint(circle.Cx, circle.Cy);

                // найдём точки в месте входа дорожки	
                int count = FindEntryPoints(arc, line, 0, ref entry[0, 0], ref entry[1, 0], null);
                // The track does not reach the circle, so there is no teardrop.
                if (count < 1) return null;
                // Origins start at the crossings and are then pushed outward by MoveEntryPoints.
                origin[0, 0] = entry[0, 0];
                origin[1, 0] = entry[1, 0];

                // перенесём точки в месте входа за концы дорожки	
                MoveEntryPoints(arc, line, ref origin[0, 0], ref origin[1, 0], count, center, size.Length);

                // A straight track passing through the circle can give two crossings, and each
                // gets its own teardrop.
                for (int i = 0; i < count; i++)
                {
                    // Halved because ParallelProjection offsets each side from the centerline by
                    // this amount.
                    double trackWidth = size.Width * 0.5;

                    // With Adjust on, the width shrinks when the origin could not move the full
                    // length. For example, Length 1000 with only 500 moved gives a factor of 0.5;
                    // the factor is clamped to 1, and on an arc the distance is measured along the
                    // arc.
                    if (options.GetState_Adjust() && size.Length > 0)
                        if (arc != null)
                            trackWidth *= Math.Min(1, TeardropUtils.GetDistanceOnArc(origin[i,0], entry[i,0], (ThinArcType)arc) / size.Length);
                        else
                            trackWidth *= Math.Min(1, origin[i, 0].Dist(entry[i, 0]) / size.Length);

                    // Fills origin[i,1] and origin[i,2] and moves them outward along the track
                    // sides.
                    FindSidePoints(i);

                    // создадим расширенный круг, для поиска точек соединения контура тизрдропа с окружностью
                    extCircle.Cx = origin[i, 0].x;
                    extCircle.Cy = origin[i, 0].y;
                    // The helper circle is centered on the origin with radius 0.8 of its distance
                    // to the pad center, so a distance of 1000 gives 800. Its crossings with the
                    // pad circle are the attachment points.
                    extCircle.Radius = center.Dist(origin[ i, 0]) * 0.8;
                    CircleCircleInt(circle, extCircle, ref entry[i, 1], ref entry[i, 2], ref count1);

                    // не нашли точек пересечения, попробуем ещё раз с большим радиусом
                    if (count1 < 2)
                    {
                        // Falls back to the full distance so the two circles overlap more; if they
                        // still do not cross twice, the whole call gives null.
                        extCircle.Radius = center.Dist(origin[i, 0]);
                        CircleCircleInt(circle, extCircle, ref entry[i, 1], ref entry[i, 2], ref count1);
                        if (count1 < 2) return null;
                    }

                    // Sorts both point pairs into the same side order relative to the pad center,
                    // so origin side 1 pairs with entry side 1.
                    OrderSides(ref origin[i, 1], ref origin[i, 2]);
                    OrderSides(ref entry[i, 1], ref entry[i, 2]);

                    // спроецируем точки на концы дорожки
                    ParallelProjection(trackWidth, ref entry[i, 1], ref entry[i, 2], center, origin[i, 0], circle);

                    // вычислим контрольные точки для заполнения кривой Безье
                    if (options.GetState_Style() != RT_PCB.TTeardropStyleEx.RT_Teardrop_Style_Linear)
                    {
                        // Control points are only needed for curved styles; for the linear style
                        // AddEdge ignores them.
                        GetBezierControl(origin[i, 1], entry[i, 1], out control[i, 0]);
                        GetBezierControl(origin[i, 2], entry[i, 2], out control[i, 1]);
                    }
                }

                // объединим свободные дорожки, если расстояние между точками подключения меньше ширины дорожки

                if (count > 1)
                    if (entry[1, 1].Dist(entry[1, 2]) <= width)
                        count--;

                // Teardrops whose attachment chord is not wider than the track are dropped. When
                // the first is dropped but the second remains, start becomes 1 so res[0] is built
                // from the second. For example, with two crossings and only the first too narrow,
                // count goes from 2 to 1 and start is 1.
                int start = 0;

                if ((count > 0) && (entry[0, 1].Dist(entry[0, 2]) <= width))
                {
                    count--;
                    if (count > 0) start = 1;
                }

                // единственный тизрдроп не дал контура
                if (count == 0) return null;

                // Room for two contours; when only one survives, a one-element array is returned.
                PolygonClipper_intf.IContour[] res = new PolygonClipper_intf.IContour[2];

                res[0] = new PolygonClipper.Contour(0).Implementation;
                // The first contour runs origin side 1 to entry side 1, then entry side 2 to
                // origin side 2.
                AddEdge(res[0], options, origin[start, 1], entry[start, 1], control[start, 0]);
                AddEdge(res[0], options, entry[start, 2], origin[start, 2], control[start, 1]);               

                if (count > 1)
                {
                    // The second teardrop adds its edges in the opposite order, entry to origin
                    // and then origin to entry.
                    res[1] = new PolygonClipper.Contour(0).Implementation;
                    AddEdge(res[1], options, entry[1, 1], origin[1, 1], control[1, 0]);
                    AddEdge(res[1], options, origin[1, 2], entry[1, 2], control[1, 1]);
                    return res;
                }
                else
                    return [res[0]];

                // Moves the crossing points outward along the track by the teardrop length, using
                // captured width, circle and center. For an arc, the distance is capped by the
                // pad-center-to-arc-center distance minus width and radius. For example, Length
                // 1000 with 5000 - 300 - 700 = 4000 keeps 1000; a negative cap falls back to the
                // full length.
                void MoveEntryPoints(ThinArcType? arc1, LineType? line1,
                    ref GeoPointType point1, ref GeoPointType point2, int pointCount, GeoPointType from, double dist1)
                {
                    double dist0;
                    if (arc1 != null)
                    {
                        dist0 =  Math.Min(dist1,     // стандартное значение
                                from.Dist(TeardropUtils.GeoPoint(arc1.Value.Cx, arc1.Value.Cy))- width - circle.Radius);
                       
                        if (dist0 < 0) dist0 = dist1;
                        TeardropUtils.MovePointAwayFromPoint(ref point1, (ThinArcType)arc1, (GeoPointType)center, dist0);
                    }
                    else
                    {
                        dist0 = dist1;
                        TeardropUtils.MovePointAwayFromPoint(ref point1, (LineType)line1, (GeoPointType)center, dist0);
                    }

                    // The second point exists and is moved only when the track crossed the circle
                    // twice.
                    if (pointCount > 1)
                        if (arc1 != null)
                            TeardropUtils.MovePointAwayFromPoint(ref point2, (ThinArcType)arc1, center, dist0);
                        else
                            TeardropUtils.MovePointAwayFromPoint(ref point2, (LineType)line1, center, dist0);
                }

                // Chooses the arc or line overload of GetControlPoint for the current track shape.
                void GetBezierControl(GeoPointType p1, GeoPointType p2, out GeoPointType c)
                {
                    c = arc != null ?
                        TeardropUtils.GetControlPoint((ThinArcType)arc, p1, p2, circle):
                        TeardropUtils.GetControlPoint((LineType)line, p1, p2, circle);
                }

                // Swaps the pair when the cross product of (center - p1) and (p2 - p1) is
                // positive, so afterwards it is zero or negative and both pairs share one
                // orientation around the center.
                void OrderSides(ref GeoPointType p1, ref GeoPointType p2)
                {
                    if ((center - p1).Cross(p2 - p1) > 0)
                        p1.Swap(ref p2);
                }

                // Returns how many crossings the track or arc path has with the pad circle.
                // Without nearTo it returns the raw crossings in entry1 and entry2. With nearTo it
                // keeps only the crossing closest to nearTo in entry1 and moves it outward along
                // the path by originDist.
                int FindEntryPoints(ThinArcType? arc1, LineType? line1, double originDist,
                    ref GeoPointType entry1, ref GeoPointType entry2, GeoPointType? nearTo)
                {
                    CircleType circle1 = new();
                    GeoPointType controlPoint1 = new(), controlPoint2 = new();
                    int hits = 0;

                    if (arc1 != null)
                    {
                        circle1.Cx = arc1.Value.Cx;
                        circle1.Cy = arc1.Value.Cy;
                        circle1.Radius = arc1.Value.Radius;
                        CircleCircleInt(circle1, circle, ref controlPoint1, ref controlPoint2, ref hits);
                        // Arc crossings must lie on the arc span, within tolerance 10. The second
                        // is checked first so it can stand in for the first: if only the first is
                        // off the arc, the second is copied into its place and hits becomes 1.
                        if ((hits > 1) && (!CheckPointOnArc(controlPoint2.x, controlPoint2.y, arc1.Value, 10)))
                            hits--;
                        if ((hits > 0) && (!CheckPointOnArc(controlPoint1.x, controlPoint1.y, arc1.Value, 10)))
                        {
                            controlPoint1 = controlPoint2;
                            hits--;
                        }
                    }
                    else
                        CircleLineInt(circle, line1.Value, ref hits, ref controlPoint1, ref controlPoint2, true);

                    // не найдено точек для входа
                    if (hits == 0) return hits;

                    // выбираем точку, которая ближе к ненарушенному концу дорожки или контура
                    if (nearTo != null)
                    {
                        // Picks the crossing nearest the reference by squared distance, which
                        // gives the same order as true distance.
                        if (hits > 1)
                            entry1 = controlPoint1.DistQ((GeoPointType)nearTo) < controlPoint2.DistQ((GeoPointType)nearTo) ?
                                controlPoint1 :
                                controlPoint2;
                        else
                            entry1 = controlPoint1;

                        // The reference point is entry1 shifted against the center-to-nearTo
                        // direction, so moving away from it pushes entry1 outward along the path.
                        if (arc1 != null)
                            TeardropUtils.MovePointAwayFromPoint(ref entry1, arc1.Value, 
                                entry1 - ((GeoPointType)nearTo - center), originDist);
                        else
                            TeardropUtils.MovePointAwayFromPoint(ref entry1, (LineType)line1, 
                                entry1 - ((GeoPointType)nearTo - center), originDist);
                    }
                    else
                    {
                        entry1 = controlPoint1;
                        if (hits > 1)
                            entry2 = controlPoint2;
                    }

                    return hits;
                }

                // Gets the two side points of the track at the origin and re-anchors each on its
                // own side path. A straight track uses a parallel line, and an arc uses a
                // concentric arc through the side point. The crossing with the pad circle nearest
                // the side point is kept and moved outward. The captured origin row is both the
                // result and the nearTo reference.
                void FindSidePoints(int index)
                {
                    ThinArcType arc2 = new ThinArcType();
                    GeoPointType dummy = new GeoPointType();

                    if (arc != null)
                    {
                        TeardropUtils.GetArcSideOriginalPoints((ThinArcType)arc, width, origin[index, 0], out origin[index, 1], out origin[index, 2]);
                        arc2 = (ThinArcType)arc;
                    } else
                        TeardropUtils.GetTrackSideOriginalPoints((LineType)line, width, origin[index, 0], out origin[index, 1], out origin[index, 2]);

                    for (var i1 = 1; i1 <= 2; i1++)
                    {
                        if (arc != null)
                        {
                            // Concentric arc whose radius passes through this side point.
                            arc2.Radius = origin[index, i1].Dist(TeardropUtils.GeoPoint(arc2.Cx, arc2.Cy));
                            
                            // Same arc cap as MoveEntryPoints; when it is negative, the side uses
                            // Length minus half the width, or half the width if that is not
                            // positive. For example, Length 1000 and width 300 give 850.
                            double dist2 = Math.Min(size.Length, // стандартное значение
                                center.Dist(TeardropUtils.GeoPoint(((ThinArcType)arc).Cx, ((ThinArcType)arc).Cy))- width - circle.Radius);

                            if (dist2 < 0)
                                if (size.Length - width / 2.0 > 0)
                                    dist2 = size.Length - width / 2.0;
                                else
                                    dist2 = width / 2.0;

                            // Only one side crossing is kept; dummy absorbs the unused second
                            // slot.
                            FindEntryPoints(arc2, null, dist2, ref origin[index, i1], ref dummy, origin[index, i1]);
                        }
                        else
                        {
                            LineType line2 = TeardropUtils.ParallelShiftLine((LineType)line, origin[index, i1]);
                            FindEntryPoints(null, line2, size.Length, ref origin[index, i1], ref dummy, origin[index, i1]);
                        }
                    }
                }
            }

            /// <summary>
            /// Converts percentages with ConvSize and delegates to ToCircle.
            /// </summary>
            private static PolygonClipper_intf.IContour[] ToCircle_UsingPercent(
                ThinArcType? arc, LineType? line,
                int width, CircleType circle, RT_PCB.TTeardropObjectSize sizePercent, RT_PCB.ITeardropOptions options, Boolean useDiameterAsWidth)
            {
                var size = ConvSize(sizePercent, circle, width, useDiameterAsWidth);
                return ToCircle(arc, line, width, circle, size, options);
            }

            /// <summary>
            /// Builds a teardrop where line2 meets line1. The lines' intersection is the junction.
            /// The line crossing a circle of radius distance around it twice becomes r, the through
            /// track, and the other becomes l, the branch. The outline joins the branch sides to
            /// the near side of r at the circle crossings.
            /// </summary>
            private static PolygonClipper_intf.IContour[] ToLine(
                LineType line1, LineType line2, 
                int width, double distance, RT_PCB.ITeardropOptions options)
            {
                GeoPointType entry = new GeoPointType();
                Boolean intersects = false;                
                CircleType circle = new CircleType();
                int count = 0;
                GeoPointType[,] extPoints = new GeoPointType[2, 3];
                GeoPointType[] edge = new GeoPointType[3], point = new GeoPointType[2];
                GeoPointType control = new GeoPointType();
                LineType l, r, extLine = new LineType();
                
                LineLineInt(line1, line2, true, ref entry, ref intersects);
                // No intersection point means there is no junction.
                if (!intersects) return null;

                circle.Cx = entry.x;
                circle.Cy = entry.y;
                circle.Radius = distance;
                CircleLineInt(circle, line1, ref count, ref extPoints[0, 0], ref extPoints[1, 0], true);
                // If line1 does not cross the circle twice, line2 is tried as the through track
                // and line1 becomes the branch.
                if (count < 2)
                {
                    CircleLineInt(circle, line2, ref count, ref extPoints[0, 0], ref extPoints[1, 0], true);
                    if (count < 2) return null;
                    l = line1;
                    r = line2;
                }
                else
                {
                    l = line2;
                    r = line1;
                }
                // Only the first crossing of the branch with the circle is kept in edge[0]; the
                // second lands in control and is not read later.
                CircleLineInt(circle, l, ref count, ref edge[0], ref control, true);
                if (count == 0) return null;

                TeardropUtils.GetTrackSideOriginalPoints(l, width, edge[0], out edge[1], out edge[2]);
                TeardropUtils.GetTrackSideOriginalPoints(r, width, extPoints[0, 0], out extPoints[0, 1], out extPoints[0, 2]);
                TeardropUtils.GetTrackSideOriginalPoints(r, width, extPoints[1, 0], out extPoints[1, 1], out extPoints[1, 2]);

                // After these swaps, column 2 of each through-track pair is the side nearer the
                // branch. edge[2] is the branch side nearer extPoints[0,2], so each contour edge
                // links sides that face each other.
                if (edge[0].DistQ(extPoints[0, 1]) < edge[0].DistQ(extPoints[0, 2]))
                    extPoints[0, 1].Swap(ref extPoints[0, 2]);
                if (edge[0].DistQ(extPoints[1, 1]) < edge[0].DistQ(extPoints[1, 2]))
                    extPoints[1, 1].Swap(ref extPoints[1, 2]);   
                if (edge[1].DistQ(extPoints[0, 2]) < edge[2].DistQ(extPoints[0, 2]))
                    edge[1].Swap(ref edge[2]);

                if (options.GetState_Style() != RT_PCB.TTeardropStyleEx.RT_Teardrop_Style_Linear)
                {
                    // The near side of the through track is cut with lines parallel to the branch
                    // through each branch side point, giving one control corner per curve.
                    extLine.P1 = extPoints[0, 2];
                    extLine.P2 = extPoints[1, 2];
                    var shift0 = TeardropUtils.ParallelShiftLine(l, edge[1]);
                    var shift2 = TeardropUtils.ParallelShiftLine(l, edge[2]);
                    LineLineInt(extLine, shift0, true, ref point[0], ref intersects);
                    if (!intersects) return null;
                    LineLineInt(extLine, shift2, true, ref point[1], ref intersects);
                    if (!intersects) return null;
                }

                PolygonClipper_intf.IContour c = new PolygonClipper.Contour(0).Implementation;
                // Goes from the branch side to the first through-track point, then from the second
                // through-track point back to the other branch side.
                AddEdge(c, options, edge[2], extPoints[0, 2], point[1]);
                AddEdge(c, options, extPoints[1, 2], edge[1], point[0]);

                return [c];
            }

            private static PolygonClipper_intf.IContour[] ToLine_UsingPercent(
                LineType line1, LineType line2, 
                int width, RT_PCB.TTeardropObjectSize sizePercent, RT_PCB.ITeardropOptions options)
            {
                // Absolute distance is width times the Length percentage over 100; for example,
                // width 250 at 200% gives 500.
                return ToLine(line1, line2, width, width * sizePercent.Length / 100, options);
            }

            /// <summary>
            /// Offsets two lines by +-width from the o-to-p direction at p and stretches them to
            /// ten times that vector each way. Each line's circle crossing nearest p then replaces
            /// a or b. The crossing is not used when the current point is already nearer p than
            /// both crossings. A negative width leaves a and b unchanged.
            /// </summary>
            public static void ParallelProjection(
                double width, ref GeoPointType a, ref GeoPointType b,
                GeoPointType o, GeoPointType p, CircleType circle)
            {
                if (width < 0) return;

                var n = (p - o);
                // Unit perpendicular to o-to-p, scaled to the side offset.
                var norm = TeardropUtils.GeoPoint(- n.y, n.x).Normal() * width;
                var pointL = p - norm;
                var pointR = p + norm;
                n *= 10;
                var ln = new LineType();
                var lr = new LineType();
                ln.P1 = pointL - n;
                ln.P2 = pointL + n;
                lr.P1 = pointR - n;
                lr.P2 = pointR + n;

                ProjectToCircle(ln, ref a, p, circle);
                ProjectToCircle(lr, ref b, p, circle);
            }

            /// <summary>
            /// Polygon version of the projection: each offset line is tested against every polygon
            /// edge. a and b take the intersection nearest o that is closer than their current
            /// distance, and the edge hit is stored in entryEdge1 or entryEdge2. With no edges it
            /// returns at once.
            /// </summary>
            public static void ParallelProjection(
                double width, ref GeoPointType a, ref GeoPointType b, 
                GeoPointType o, GeoPointType p, List<LineType> edges, 
                ref LineType entryEdge1, ref LineType entryEdge2)
            {
                if (edges.Count < 1) return;
                double d1 = o.DistQ(a);
                double d2 = o.DistQ(b);

                var normal = p - o;

                var norm = normal.Normal() * width;
                norm = TeardropUtils.GeoPoint(-norm.y, norm.x);

                var  pointL = p + norm;
                var pointR = p - norm;

                normal *= 10;

                var lr = new LineType();
                var lg = new LineType();
                
                lr.P1 = pointL - normal;
                lr.P2 = pointL + normal;
                lg.P1 = pointR - normal;
                lg.P2 = pointR + normal;

                // NaN in x1 marks that no edge has been recorded yet; the field stays NaN when no
                // intersection is closer.
                entryEdge1.x1 = double.NaN; entryEdge2.x1 = double.NaN;

                foreach (var line in edges)
                {
                    FindNearestEdgeIntersection(lr, line, ref a, ref d1, ref entryEdge1, ref o);
                    FindNearestEdgeIntersection(lg, line, ref b, ref d2, ref entryEdge2, ref o);
                }
            }

            /// <summary>
            /// Reads the size percentages for the given teardrop object and builds teardrops from a
            /// straight track into a circle.
            /// </summary>
            public static PolygonClipper_intf.IContour[] LineToCircleContour(
                LineType aLine, int aTrackWidth, CircleType aCircle,
                RT_PCB.TTeardropObject aTeardropObject, RT_PCB.ITeardropOptions aOptions, Boolean useDiameterAsWidth)
            {
                var sizePercent = aOptions.GetState_SizePercentArray(aTeardropObject);
                return ToCircle_UsingPercent(null, aLine, aTrackWidth, aCircle, sizePercent, aOptions, useDiameterAsWidth);
            }

            /// <summary>
            /// Arc variant of LineToCircleContour with the same percentage handling.
            /// </summary>
            public static PolygonClipper_intf.IContour[] ArcToCircleContour(
                ThinArcType aArc, int aArcWidth, CircleType aCircle,
                RT_PCB.TTeardropObject aTeardropObject, RT_PCB.ITeardropOptions aOptions, Boolean useDiameterAsWidth)
            {
                var sizePercent = aOptions.GetState_SizePercentArray(aTeardropObject);
                return ToCircle_UsingPercent(aArc, null, aArcWidth, aCircle, sizePercent, aOptions, useDiameterAsWidth);
            }

            /// <summary>
            /// Uses the branching size percentages for teardrops where one track meets another.
            /// </summary>
            public static PolygonClipper_intf.IContour[] LineToLineContour(
                LineType aTrackLine1, LineType aTrackLine2, int aTrackWidth,
                RT_PCB.ITeardropOptions aOptions)
            {
                var sizePercent = aOptions.GetState_SizePercentArray(RT_PCB.TTeardropObject.RT_Teardrop_ForBranching);
                return ToLine_UsingPercent(aTrackLine1, aTrackLine2, aTrackWidth, sizePercent, aOptions);
            }

            /// <summary>
            /// Builds teardrops where a track or arc enters a polygon pad outline. Each distinct
            /// crossing with an outline edge becomes an entry point and is moved outward along the
            /// track by size.Length. The side origins and the polygon points around each entry are
            /// then found and projected to the teardrop width. Teardrops not wider than the track
            /// are skipped, so the list can be empty but not null.
            /// </summary>
            public static List<PolygonClipper_intf.IContour> ToPolygonContours(
                ThinArcType? arc, LineType? line, 
                int width, Polygon polygon, RT_PCB.TTeardropObjectSize size, RT_PCB.ITeardropOptions options)
            {
                Boolean crossesContour = false;
                GeoPointType[] entry = new GeoPointType[2], extPoint = new GeoPointType[2], origin = new GeoPointType[2];
                LineType l = new LineType(), r = new LineType(), extEdge = new LineType();
                int i1;

                var edges = TeardropUtils.PolygonToLineList(polygon);
                var points = TeardropUtils.PolygonToPointList(polygon);

                var entryPointList = new List<GeoPointType>();
                var entryEdgeList = new List<LineType>();
                var movedEntryPointList = new List<GeoPointType>();

                var center = TeardropUtils.GeoPoint(0, 0);
                GeoPointType p;

                foreach (var point in points)
                {
                    p = point;
                    center += p;
                }
                // Vertex average, used only as an inside reference for orienting edge normals.
                center *= 1.0d / points.Count;

                foreach (var contour in edges)
                {                   
                    if (arc != null)
                    {
                        int ilV = TeardropUtils.GetLineAndArcIntersections(contour, ((ThinArcType)arc), out entry[0], out entry[1]);
                        if (ilV > 0)                        
                            CheckEntry(entry[0], contour);
                        if (ilV > 1)
                            CheckEntry(entry[1], contour);
                    }
                    else
                    {
                        // A straight track can cross each edge at most once; an arc can cross an
                        // edge twice.
                        LineLineInt(((LineType)line), contour, true, ref entry[0], ref crossesContour);
                        if (crossesContour)
                            CheckEntry(entry[0], contour);
                    }
                }

                if (entryPointList.Count == 0) return null;               

                int count = entryPointList.Count;

                for (i1 = 0; i1 < count; i1++)
                {
                    p = entryPointList[i1];
                    LineType entryEdge1 = entryEdgeList[i1];

                    // The edge direction's sign is chosen by the side of the edge on which the
                    // centroid lies. Its rotation gives a reference point offset from p, and p is
                    // moved away from that reference along the track.
                    GeoPointType entryPointNormal = entryEdge1.P1 - entryEdge1.P2;
                    var sign = Math.Sign(entryPointNormal.Cross(entryEdge1.P1 - center));
                    entryPointNormal *= sign;
                    entryPointNormal = p - TeardropUtils.GeoPoint(-entryPointNormal.y, entryPointNormal.x);

                    if (arc != null)
                        TeardropUtils.MovePointAwayFromPoint(ref p, (ThinArcType)arc, entryPointNormal, size.Length);
                    else
                        TeardropUtils.MovePointAwayFromPoint(ref p, (LineType)line, entryPointNormal, size.Length);

                    movedEntryPointList.Add(p);
                }

                if (movedEntryPointList.Count == 0) return null;

                var res = new List<PolygonClipper_intf.IContour>();

                int count2 = movedEntryPointList.Count;

                for (i1 = 0; i1 < count2; i1++)
                {
                    // Fills origin[0] and origin[1] with the side points re-anchored on the
                    // outline for this entry.
                    MoveOrigin(movedEntryPointList[i1], entryPointList[i1]);

                    // Get the entry points of the original polygon using the original second points
                    TeardropUtils.GetPolygonEntryPoints(points, entryPointList[i1], movedEntryPointList[i1], out entry[0], out entry[1]);

                    // Use half of track width to calculate the parallel projected point
                    double trackWidth = size.Width * 0.5;

                    // With Adjust, the half width scales by how far the point actually moved
                    // relative to size.Length; unlike ToCircle this ratio is not clamped.
                    if (options.GetState_Adjust() && size.Length > 0)
                        trackWidth *= movedEntryPointList[i1].Dist(entryPointList[i1]) / size.Length;

                    // Project a parallel line and get the second vertex points of the track polygon
                    ParallelProjection(trackWidth, ref entry[0], ref entry[1], 
                        movedEntryPointList[i1], entryPointList[i1], edges, ref l, ref r);

                    // Teardrops that are no wider than the track at the outline are left out.
                    if (entry[0].Dist(entry[1]) <= width) continue;

                    // If the origin pair points against the entry pair, it is swapped so each
                    // AddEdge links points on the same side.
                    if ((origin[0] - origin[1]).Dot(entry[0] - entry[1]) < 0)
                        origin[0].Swap(ref origin[1]);

                    // Polygon Bezier controls are computed only for the circle style; the linear
                    // style ignores extPoint.
                    if (options.GetState_Style() == RT_PCB.TTeardropStyleEx.RT_Teardrop_Style_Circle)
                    {
                        extEdge.P1 = movedEntryPointList[i1];
                        extEdge.P2 = entryPointList[i1];
                        TeardropUtils.GetPolygonBezierControlPoints(edges, extEdge, 
                            origin[0], origin[1], entry[0], entry[1], l, r, out extPoint[0], out extPoint[1]);
                    }

                    var c = new PolygonClipper.Contour(0).Implementation;

                    AddEdge(c, options, origin[0], entry[0], extPoint[0]);
                    AddEdge(c, options, entry[1], origin[1], extPoint[1]);
                    res.Add(c);
                }

                return res;

                // Records a crossing once; the point and edge lists stay index-aligned so entry i
                // belongs to edge i.
                void CheckEntry(GeoPointType entry1, LineType edge)
                {
                    // если точка пересечения уже есть, то выходим
                    if (entryPointList.IndexOf(entry1) >= 0) return;
                    entryPointList.Add(entry1);
                    entryEdgeList.Add(edge);
                }

                // Finds, among all outline edges, the crossing of the side path nearest origin1
                // and moves it outward by originDist, using dir as the reference direction. If
                // nothing crosses, origin1 keeps its value.
                void FindPolygonEntry(ThinArcType? arc1, LineType? line1, double originDist,
                    ref GeoPointType origin1, GeoPointType dir)
                {
                    double dist1 = double.MaxValue;
                    bool found = false;
                    bool intersects = false;
                    GeoPointType p0 = new GeoPointType(), best = origin1;

                    foreach (var edge in edges)
                    {
                        if (arc1 != null)
                        {
                            int hits = TeardropUtils.GetLineAndArcIntersections(edge, ((ThinArcType)arc1), 
                                out p0, out GeoPointType p1);
                            if (hits > 0)
                                CheckEntry1(p0, origin1);
                            if (hits > 1)
                                CheckEntry1(p1, origin1);
                        }
                        else
                        {
                            LineLineInt(((LineType)line1), edge, true, ref p0, ref intersects);
                            if (intersects)
                                CheckEntry1(p0, origin1);
                        }
                    }
                    if (found)
                    {
                        if (arc1 != null)
                            TeardropUtils.MovePointAwayFromPoint(ref best, (ThinArcType)arc1, best - (GeoPointType)dir, originDist);
                        else
                            TeardropUtils.MovePointAwayFromPoint(ref best, (LineType)line1, best - (GeoPointType)dir, originDist);
                    }
                    origin1 = best;

                    void CheckEntry1(GeoPointType candidate, GeoPointType orig)
                    {
                        double d1 = candidate.DistQ(orig);
                        if (d1 < dist1)
                        {
                            dist1 = d1;
                            found = true;
                            best = candidate;
                        }
                    }
                }

                // Gets the track's side points at the moved point o and re-anchors each on the
                // outline along its own parallel line or concentric arc, using the o - e direction
                // for the outward move.
                void MoveOrigin(GeoPointType o, GeoPointType e)
                {
                    ThinArcType arc2 = new ThinArcType();

                    if (arc != null)
                    {
                        TeardropUtils.GetArcSideOriginalPoints((ThinArcType)arc, width, o, out origin[0], out origin[1]);                    
                        arc2 = (ThinArcType)arc;
                    } else
                        TeardropUtils.GetTrackSideOriginalPoints((LineType)line, width, o, out origin[0], out origin[1]);

                    for (int side = 0; side <= 1; side++)
                    {
                        if (arc != null)
                        {
                            arc2.Radius = origin[side].Dist(TeardropUtils.GeoPoint(arc2.Cx, arc2.Cy));
                            FindPolygonEntry(arc2, null, size.Length, ref origin[side], o - e);
                        }
                        else
                        {
                            LineType line2 = TeardropUtils.ParallelShiftLine((LineType)line, origin[side]);
                            FindPolygonEntry(null, line2, size.Length, ref origin[side], o - e);
                        }
                    }
                }
            }

            /// <summary>
            /// Outlines the pad on the given layer with ContourMaker, wraps the result as a Polygon
            /// and sizes the teardrop from the OnPads percentages relative to the track width. It
            /// then dispatches by primitive type; primitives that are neither Track nor Arc give
            /// null.
            /// </summary>
            public static List<PolygonClipper_intf.IContour> TrackToPadContours(Primitive aTrackOrArc, Pad aPad, 
                RT_PCB.TV7_LayerWrapper aLayer, RT_PCB.ITeardropOptions aOptions)
            {
                CircleType circle = new CircleType();

                var cc = new Common.ContourMaker() { ArcResolution = cContourBuilderArcResolution };
                var inputContour = cc.MakeContour(aPad, cPadContourExpansion, aLayer);

                var intContour = new Polygon(inputContour.GetState_Polygon());
                var width = TeardropUtils.GetTracOrArcWidth(aTrackOrArc);
                var size = ConvSize(aOptions.GetState_SizePercentArray(RT_PCB.TTeardropObject.RT_Teardrop_OnPads), circle, width, false);

                List<PolygonClipper_intf.IContour> res;

                if (aTrackOrArc is Track)
                {
                    var line = TeardropUtils.GetLineFromTrack(aTrackOrArc, 0);
                    res = ToPolygonContours(null, line, width, intContour, size, aOptions);
                } else if (aTrackOrArc is Arc)
                {
                    var arc = TeardropUtils.GetThinArcFromArc(aTrackOrArc);
                    res = ToPolygonContours(arc, null, width, intContour, size, aOptions);
                }
                else res = null;

                return res;
            }           

            /// <summary>
            /// Builds one contour around a node where three or more tracks meet. Tracks ending at
            /// the node are kept unless CheckFilter rejects them, and they are sorted by angle.
            /// Consecutive tracks are joined by a corner curve between the facing side lines.
            /// </summary>
            public static PolygonClipper_intf.IContour TrackJunctionContour(TeardropTJunctionNodeList.TTeardropTJunctionNode aTeardropTJunctionNode, RT_PCB.ITeardropOptions aOptions)
            {

                PolygonClipper_intf.IContour contour = null;
                LineType prevShift = new LineType();
                GeoPointType extPoint = new GeoPointType();
                GeoPointType origin = new GeoPointType();
                List<TTrackAngleRec> trackAngleList;
                TeardropTJunctionNodeList.TNodeTrack trackRec;
                bool intersects = false;
                {
                    int pIndex;

                    // A T-junction needs at least three tracks at the node.
                    int countTrack = aTeardropTJunctionNode.Count();
                    if (countTrack < 3)                    
                        return null;
                    

                    var trackList = aTeardropTJunctionNode.TrackList;
                    if (trackList.Count == 0)                    
                        return null; // for nullable warnings

                    TeardropTJunctionNodeList.TNodePoint nodePoint = aTeardropTJunctionNode.NodePoint;
                    var point = nodePoint.AsGeoPoint();
                    GeoPointType otherPoint;

                    Dictionary<TeardropTJunctionNodeList.TNodeTrack, GeoPointType> trackShiftList 
                        = new Dictionary<TeardropTJunctionNodeList.TNodeTrack, GeoPointType>();

                    trackAngleList = new List<TTrackAngleRec>();

                    foreach (var track in trackList)
                    {
                        trackRec = track;                        
                        var p1 = trackRec.Line.P1;
                        var p2 = trackRec.Line.P2;
                        // Makes p1 the endpoint at the node; tracks whose second endpoint is not
                        // exactly the node are skipped.
                        if (!TeardropUtils.CheckSamePoint(p1, point,true))
                        {
                            p1 = trackRec.Line.P2;
                            p2 = trackRec.Line.P1;
                            if (p1 != point) continue;
                        }

                        // Pulls the node end 100 units toward the far end; this point anchors the
                        // track's side points.
                        TeardropUtils.MovePointTowardsAnother(ref p1, p2, 100.0d, true);

                        bool keepTrack = true;
                        // A track is kept only if CheckFilter returns false against every kept
                        // track.
                        foreach (var trackKey in trackShiftList.Keys)
                        {
                            if (TeardropContourMaker.CheckFilter(trackKey.Line, trackRec.Line))
                            {
                                keepTrack = false;
                                break;
                            }
                        }
                        if (keepTrack) trackShiftList[trackRec]= p1;                        
                    }

                    // The filter can leave two or fewer tracks, in which case there is no junction
                    // to fill.
                    if (trackShiftList.Count > 2)
                    {
                        foreach (var keyVal in trackShiftList.Keys)
                        {
                            trackRec = keyVal;
                            // The angle is taken from the far endpoint toward the node; if the far
                            // point cannot be found, 0 is used.
                            trackAngleList.Add(new TTrackAngleRec
                            {
                                Track = trackRec,
                                Angle = TeardropUtils.TryGetOtherLinePoint(point,
                                    trackRec.Line, out otherPoint) ? TeardropUtils.GetAngleFromPoints(otherPoint, point) : 0
                            });
                        }
                    }
                    else
                        return null;

                    // сортируем по возрастанию угла
                    trackAngleList = trackAngleList.OrderBy(x => x.Angle).ToList();
                    // With exactly three tracks, pIndex marks the track outside the parallel pair,
                    // the branch of a T; -1 means no parallel pair was found.
                    pIndex = -1;
                    if (trackAngleList.Count == 3)
                    {
                        if (TeardropContourMaker.IsParallel(trackAngleList[0].Track.Line, trackAngleList[1].Track.Line))
                            pIndex = 2;
                        else 
                            if (TeardropContourMaker.IsParallel(trackAngleList[1].Track.Line, trackAngleList[2].Track.Line))
                            pIndex = 0;
                        else 
                            if (TeardropContourMaker.IsParallel(trackAngleList[0].Track.Line, trackAngleList[2].Track.Line))
                            pIndex = 1;
                    }

                    // формируем контур по трек-вектору
                    contour = new PolygonClipper.Contour(0).Implementation;

                    // The loop runs count1 + 1 times, and i1 modulo the count wraps the last pass
                    // back to the first track so the ring closes. For three tracks the visit order
                    // is 0, 1, 2, 0.
                    int i1 = 0, count1 = trackAngleList.Count;

                    do { 
                        trackRec = trackAngleList[i1 % trackAngleList.Count].Track;

                        if (trackShiftList.TryGetValue(trackRec, out GeoPointType tmp))
                        {
                            #region Обработка трек

                            double Track_Width = trackRec.Width;
                            GeoPointType shift0, shift2;
                            TeardropUtils.GetTrackSideOriginalPoints(
                                trackRec.Line, (int)Track_Width, tmp, out shift0, out shift2);
                            // Orients the side points so shift2 is the same side relative to the
                            // node for every track.
                            if ((shift0 - shift2).Cross(point - shift2) < 0)
                                shift0.Swap(ref shift2);

                            // подготовимся к расчёту контрольных точек
                            // кривых Безье с помощью пересечений
                            if (i1 > 0)
                            {
                                // сместим линию трека к краю
                                var shift1_2 = TeardropUtils.ParallelShiftLine(trackRec.Line, shift2);                               
                                // Corner between this track's shift2 side and the previous track's
                                // shift0 side; it becomes the curve control point.
                                LineLineInt(shift1_2, prevShift, true, ref extPoint, ref intersects);

                                if (intersects)
                                {
                                    shift2 = extPoint;
                                    // Both ends of the corner curve are moved back from the node
                                    // along their sides by that track's shift distance.
                                    TeardropUtils.MovePointAwayFromPoint(ref shift2, shift1_2, point, GetShiftDistance(i1));
                                    origin = extPoint;
                                    TeardropUtils.MovePointAwayFromPoint(ref origin, prevShift, point, GetShiftDistance(i1 - 1));
                                }
                                
                                if (aOptions.GetState_Style() == RT_PCB.TTeardropStyleEx.RT_Teardrop_Style_Linear)
                                {
                                    TeardropUtils.AddContourPoint(contour, origin);
                                    TeardropUtils.AddContourPoint(contour, shift2);
                                }
                                else
                                {
                                    if (!intersects)
                                        extPoint = TeardropUtils.GetPointBetween(origin, shift2);
                                    // Corners under the tolerance angle are filled with a curve;
                                    // otherwise only the node point is added.
                                    if (TeardropUtils.GetClockwiseAngleBetweenPoints(shift2, extPoint, origin) 
                                        < cTJunctionToleranceAngle) 
                                        TeardropUtils.IterateOnQuadraticCurve(
                                            origin, extPoint, shift2, cFilletCurveStep,
                                            delegate (TPoint2D vertex, bool skipClosingVertex) { contour.AddVertex(vertex, skipClosingVertex); });
                                    else 
                                        TeardropUtils.AddContourPoint(contour, point);
                                }
                            }

                            // Saves this track's other side for the next corner.
                            prevShift = TeardropUtils.ParallelShiftLine(trackRec.Line, shift0);
                            origin = shift0;

                            #endregion
                        }
                        i1++;
                    }
                    while (i1 <= count1);

                    // Index -1 wraps to the last track. Tracks of the parallel pair get half the
                    // width growth: w = 200 at Width 150% gives (300 - 200) / 2 = 50. The branch,
                    // or any track when there is no parallel pair, gets w times the Length
                    // percentage: 200 at 120% gives 240.
                    double GetShiftDistance(int index)
                    {
                        index = (index + trackAngleList.Count) % trackAngleList.Count;
                        double dist = trackAngleList[index].Track.Width;
                        if (pIndex != -1 && index != pIndex)
                            dist = (dist * Math.Max(1.0001, aOptions.GetState_SizePercentArray(RT_PCB.TTeardropObject.RT_Teardrop_ForBranching).Width / 100) - dist) * 0.5;
                        else
                            dist = dist * aOptions.GetState_SizePercentArray(RT_PCB.TTeardropObject.RT_Teardrop_ForBranching).Length / 100;
                        return dist;
                    }
                }

                return contour;                
            }

            /// <summary>
            /// Replaces res with the line-circle crossing nearest p, unless res is already nearer p
            /// than both crossings; with no crossing, res is unchanged.
            /// </summary>
            private static void ProjectToCircle(LineType line, ref GeoPointType res, GeoPointType p, CircleType circle)
            {
                GeoPointType a = new GeoPointType(), b = new GeoPointType();
                int count = 0;

                CircleLineInt(circle, line, ref count, ref a, ref b, true);
                if (count > 0)
                {
                    double d1 = p.DistQ(res);
                    double d2 = p.DistQ(a);
                    double d3 = p.DistQ(b);
                    if ((d1 < d2) && (d1 < d3))
                        return;
                    res = d2 < d3 ? a : b;
                }
            }

            /// <summary>
            /// Updates point, dist and entryEdge when line crosses edge1 closer to o than the
            /// current squared distance; o is only read.
            /// </summary>
            private static void FindNearestEdgeIntersection(LineType line, LineType edge1, ref GeoPointType point, ref double dist, ref LineType entryEdge, ref GeoPointType o)
            {
                GeoPointType p = new();
                bool intersects = false;

                LineLineInt(line, edge1, true, ref p, ref intersects);
                if (intersects)
                {
                    double d2 = o.DistQ(p);
                    if (d2 < dist)
                    {
                        entryEdge = edge1;
                        dist = d2;
                        point = p;
                    }
                }
            }
        }

        /// <summary>
        /// Pairs a junction track with its angle so the tracks can be sorted around the node.
        /// </summary>
        private struct TTrackAngleRec
        {
            public TeardropTJunctionNodeList.TNodeTrack Track;
            public double Angle;
        }
    }
}
