/*
 * Turns a Line's vertex list into the list that gets drawn. PrepareVerticesForDrawing first runs
 * ProcessTarcs, which replaces each point flagged by its Tarc with a fillet arc from
 * ConvertTarcToArc2. For a dashed line, SplitVerticesToDashes then cuts every straight piece and
 * arc into dashes. The split methods share a running offset: a negative value is the part of a
 * dash already drawn, and a positive one is blank still to skip, so the pattern continues across
 * vertices. Results are appended to the caller's list, and missing data stops the work through
 * Condition.Check or ZukenException.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using EDP;

using CRLib;
using CRLib.PCB;

using PCB;

using SDKImporter.ECoreDatabase;
using SDKImporter.Common;
using SDKImporter.Common.Geometry;

using Melnotro.AD.Common;
using CoordPoint = CRLib.CoordPoint;



namespace SDKImporter.Zuken.CR5000.PCB
{
    static class LineUtils
    {

        /// <summary>
        /// Fillets are made before dashing, so the dash spacing follows the rounded corners.
        /// </summary>
        public static void PrepareVerticesForDrawing(Line line, VertexList preparedVertices)
        {
            VertexList verticesWithoutTarc = new VertexList();
            ProcessTarcs(line.Vertices, verticesWithoutTarc);

            if (line.IsDashed())
            {
                VertexList verticesDashed = new VertexList();
                SplitVerticesToDashes(verticesWithoutTarc, line.DashLine, verticesDashed);
                preparedVertices.AddRange(verticesDashed);
            }
            else
            {
                preparedVertices.AddRange(verticesWithoutTarc);
            }
        }

        /// <summary>
        /// Each flagged point becomes an arc built from its original neighbours in srcVertices, not
        /// from arcs already produced; every other vertex is copied unchanged.
        /// </summary>
        public static void ProcessTarcs(VertexList srcVertices, VertexList processedVertices)
        {
            for (int index = 0; index < srcVertices.Count; index++)
            {
                var vertex = srcVertices.ElementAt(index);

                // Tarc.Value is a nullable flag, and a null value counts as not set.
                if (vertex is Pt && (vertex as Pt).Tarc != null && (vertex as Pt).Tarc.Value.GetValueOrDefault())
                {
                    var prev = srcVertices.GetPoint(index - 1, -1);
                    var next = srcVertices.GetPoint(index + 1, +1);

                    // A null neighbour wraps around the list: the last vertex (a point, or an
                    // arc's End) stands in for prev, and below, the first vertex (a point, or an
                    // arc's Begin) stands in for next. If that vertex is neither, the null reaches
                    // ConvertTarcToArc2 and fails its check.
                    if (prev == null)
                    {
                        if ((srcVertices.ElementAt(srcVertices.Count - 1) as Pt) is var found && found != null)
                        {
                            prev = found;
                        }
                        else if (((srcVertices.ElementAt(srcVertices.Count - 1)) as Arc) is var foundEnd && foundEnd != null)
                        {
                            prev = foundEnd.End;
                        }
                    }
                    if (next == null)
                    {
                        if ((srcVertices.ElementAt(0) as Pt) is var foundNext && foundNext != null)
                        {
                            next = foundNext;
                        }
                        else if (((srcVertices.ElementAt(0)) as Arc) is var foundStart && foundStart != null)
                        {
                            next = foundStart.Begin;
                        }
                    }

                    var arc = ConvertTarcToArc2(vertex as Pt, prev, next);
                    processedVertices.Add(arc);
                }
                else
                {
                    processedVertices.Add(vertex);
                }
            }
        }

        /// <summary>
        /// Walks the vertices while remembering the last point reached. It emits a straight piece
        /// from that point to each new point or arc start, then dashes each arc itself. totalOffset
        /// starts at 0, so the pattern begins with a full dash at the first vertex.
        /// </summary>
        private static void SplitVerticesToDashes(VertexList verticesToProcess, DashLine dashLine, VertexList processedVertices)
        {
            Pt lastPoint = null;
            double totalOffset = 0.0;

            foreach (var vertex in verticesToProcess)
            {
                switch (vertex)
                {
                    case Arc arc:
                        {
                            // Straight pieces are made only between points that ShapeEquals
                            // reports as different.
                            if (lastPoint is not null && !lastPoint.ShapeEquals(arc.Begin))
                            {
                                totalOffset = SplitTrackToDashes(lastPoint, arc.Begin, dashLine, totalOffset, processedVertices);
                            }

                            totalOffset = SplitArcToDashes(arc, dashLine, totalOffset, processedVertices);
                            lastPoint = arc.End;
                            break;
                        }
                    case Pt pt:
                        {
                            if (lastPoint is not null && !lastPoint.ShapeEquals(pt))
                            {
                                totalOffset = SplitTrackToDashes(lastPoint, pt, dashLine, totalOffset, processedVertices);
                            }

                            lastPoint = pt;
                            break;
                        }
                    default:
                        {
                            throw new ZukenException($"Unknown Vertex Type: {vertex.GetType()}");
                        }
                }
            }
        }

        /// <summary>
        /// Emits dashes along the straight piece from begin to end and returns the offset for the
        /// next piece. With dash 4, blank 2 and offset 0 on (0, 0)-(7, 0), it adds (0, 0), (4, 0),
        /// null, (6, 0), (7, 0) and returns -1, the part of the open dash already drawn. On (0,
        /// 0)-(10, 0) it adds (0, 0), (4, 0), null, (6, 0), (10, 0), null and returns 2 - 0 = 2 of
        /// blank still owed.
        /// </summary>
        private static double SplitTrackToDashes(Pt begin, Pt end, DashLine dashLine, double offset, VertexList vertextList)
        {
            Condition.Check(dashLine != null, "DashLine is undefined.");
            Condition.Check(dashLine.Dash.HasValue, "Dash is undefined.");
            Condition.Check(dashLine.Blank.HasValue, "Blank is undefined.");

            double dx = end.X - begin.X;
            double dy = end.Y - begin.Y;
            double absDist = Math.Sqrt(Math.Pow(dx, 2) + Math.Pow(dy, 2));

            if (absDist == 0)
            {
                throw new ZukenException(string.Format("Cannot split track with zero length (begin: [{0}, {1}] end: [{2}, {3}])", begin.X, begin.Y, end.X, end.Y));
            }

            double cosn = dx / absDist;
            double sinn = dy / absDist;

            // A blank still owed from the previous piece is skipped before the first dash starts.
            if (offset > 0)
            {
                // When the owed blank covers the whole piece, nothing is drawn and the remainder
                // is passed on: 5 owed on a piece of length 3 returns 2.
                if (offset >= absDist)
                {
                    return offset - absDist;
                }

                begin = new Pt(begin.X + offset * cosn, begin.Y + offset * sinn);
                offset = 0.0;
            }

            vertextList.Add(begin);

            Pt pt = begin;
            double minX = Math.Min(begin.X, end.X);
            double maxX = Math.Max(begin.X, end.X);
            double minY = Math.Min(begin.Y, end.Y);
            double maxY = Math.Max(begin.Y, end.Y);

            // A negative offset shortens the first dash to what is left of the one begun on the
            // previous piece: -1 with dash 4 gives 3.
            double len = dashLine.Dash.Value + offset;
            bool addEnd = true;

            while (true)
            {
                double dx1 = len * cosn;
                double dy1 = len * sinn;

                // The piece's bounding box stands in for its length; a step that ends outside it
                // would overshoot end, so the loop stops.
                if (pt.X + dx1 < minX || pt.X + dx1 > maxX || pt.Y + dy1 < minY || pt.Y + dy1 > maxY)
                {
                    break;
                }

                pt = new Pt(pt.X + dx1, pt.Y + dy1);
                vertextList.Add(pt);

                addEnd = false;
                len = dashLine.Dash.Value;

                // A null entry follows each finished dash and separates it from the next one in
                // the output.
                vertextList.Add(null);

                dx1 = dashLine.Blank.Value * cosn;
                dy1 = dashLine.Blank.Value * sinn;

                if (pt.X + dx1 < minX || pt.X + dx1 > maxX || pt.Y + dy1 < minY || pt.Y + dy1 > maxY)
                {
                    break;
                }

                pt = new Pt(pt.X + dx1, pt.Y + dy1);
                vertextList.Add(pt);

                addEnd = true;
            }

            double distFromPtToEnd = Math.Sqrt(Math.Pow(end.X - pt.X, 2) + Math.Pow(end.Y - pt.Y, 2));

            double resultOffset;

            // addEnd is true when the last emitted point starts a dash (or is begin), so the dash
            // runs on to end and the negative distance drawn is carried on. Otherwise the loop
            // stopped inside a blank, and the part of it not yet covered is carried on.
            if (addEnd)
            {
                vertextList.Add(end);
                resultOffset = -distFromPtToEnd;
            }
            else
            {
                resultOffset = dashLine.Blank.Value - distFromPtToEnd;
            }

            return resultOffset;
        }

        /// <summary>
        /// Dashes an arc by stepping the angle from AngleBegin toward AngleEnd, converting each
        /// length to an angle as length / R radians; dash 5 on radius 10 is 0.5 rad, about 28.65
        /// degrees. Each dash is a new CCW arc about the same center and radius, followed by a
        /// null, and the returned offset follows the same sign rule as for straight pieces.
        /// </summary>
        private static double SplitArcToDashes(Arc arc, DashLine dashLine, double offset, VertexList vertextList)
        {
            Condition.Check(dashLine != null, "DashLine is undefined.");
            Condition.Check(dashLine.Dash.HasValue, "Dash is undefined.");
            Condition.Check(dashLine.Blank.HasValue, "Blank is undefined.");
            Condition.Check(arc != null, "Arc is undefined.");
            Condition.Check(arc.R.HasValue, "Arc radius is undefined.");

            var arcCalc = new ArcCalculator(arc);

            Pt pt = arc.Begin;
            double angleBegin = arcCalc.AngleBegin;
            // An end angle not above the begin angle is raised by 360 so the sweep increases:
            // begin 350 and end 10 become a sweep of 20 degrees.
            double angleEnd = arcCalc.AngleEnd <= angleBegin ? arcCalc.AngleEnd + 360.0 : arcCalc.AngleEnd;
            bool addBlank = false;

            // A blank still owed from the previous piece is skipped before the first dash starts.
            if (offset > 0)
            {
                double angleOwed = global::EDP.Utils.RadiansToDegrees(offset / arc.R.Value);
                // If the owed blank is longer than the arc, nothing is drawn and the arc's length
                // is subtracted from it.
                if (angleBegin + angleOwed >= angleEnd)
                {
                    return offset - arc.R.Value * global::EDP.Utils.DegreesToRadians(angleEnd - angleBegin);
                }

                angleBegin += angleOwed;
                pt = new Pt(arc.R.Value * Math.Cos(global::EDP.Utils.DegreesToRadians(angleBegin)) + arcCalc.Center.X,
                    arc.R.Value * Math.Sin(global::EDP.Utils.DegreesToRadians(angleBegin)) + arcCalc.Center.Y);
                offset = 0.0;
                addBlank = true;
            }

            double len = dashLine.Dash.Value + offset;

            while (true)
            {
                double angleDash = global::EDP.Utils.RadiansToDegrees(len / arc.R.Value);

                if (angleBegin + angleDash >= angleEnd)
                {
                    break;
                }

                angleBegin += angleDash;
                len = dashLine.Dash.Value;

                double x = arc.R.Value * Math.Cos(global::EDP.Utils.DegreesToRadians(angleBegin)) + arcCalc.Center.X;
                double y = arc.R.Value * Math.Sin(global::EDP.Utils.DegreesToRadians(angleBegin)) + arcCalc.Center.Y;
                Pt end = new Pt(x, y);
                Arc arc0 = new Arc()
                {
                    Direction = ArcDirection.CCW,
                    Begin = pt,
                    End = end,
                    PhysicalCenter = arcCalc.Center,
                    R = arc.R
                };
                vertextList.Add(arc0);

                vertextList.Add(null);

                addBlank = false;

                angleDash = global::EDP.Utils.RadiansToDegrees(dashLine.Blank.Value / arc.R.Value);

                if (angleBegin + angleDash >= angleEnd)
                {
                    break;
                }

                angleBegin += angleDash;

                x = arc.R.Value * Math.Cos(global::EDP.Utils.DegreesToRadians(angleBegin)) + arcCalc.Center.X;
                y = arc.R.Value * Math.Sin(global::EDP.Utils.DegreesToRadians(angleBegin)) + arcCalc.Center.Y;
                pt = new Pt(x, y);

                addBlank = true;
            }

            // This checks the whole output list, so the uncut arc is added only when nothing at
            // all has been emitted yet, such as an arc shorter than the first dash at the start of
            // the line.
            if (!vertextList.Any())
            {
                vertextList.Add(arc);
            }

            double dAngel = angleEnd - angleBegin;
            double distFromPtToEnd = arc.R.Value * global::EDP.Utils.DegreesToRadians(dAngel);

            double resultOffset;

            // addBlank true means pt begins a dash, so a final arc runs from pt to the arc's end
            // and its negative length is carried on; otherwise the uncovered blank is carried on.
            if (addBlank)
            {
                Arc arc0 = new Arc()
                {
                    Direction = ArcDirection.CCW,
                    Begin = pt,
                    End = arc.End,
                    PhysicalCenter = arcCalc.Center,
                    R = arc.R
                };
                vertextList.Add(arc0);

                resultOffset = -distFromPtToEnd;
            }
            else
            {
                resultOffset = dashLine.Blank.Value - distFromPtToEnd;
            }

            return resultOffset;
        }

        /// <summary>
        /// Builds the fillet arc of radius R that rounds the corner at currPt between the legs to
        /// prevPt and nextPt. For corner (0, 0), prev (10, 0), next (0, 10) and R 2, the legs lie
        /// at 0 and 90 degrees, so the corner angle is 90 and shift = 2 * tan(45) = 2. That gives
        /// Begin (2, 0), End (0, 2), center (2, 2) and direction CW.
        /// </summary>
        private static Arc ConvertTarcToArc2(Pt currPt, Pt prevPt, Pt nextPt)
        {
            Condition.Check(currPt != null, "currPt is not assigned.");
            Condition.Check(prevPt != null, "prevPt is not assigned.");
            Condition.Check(nextPt != null, "nextPt is not assigned.");
            Condition.Check(currPt.Tarc != null, "currPt tarc is not assigned.");
            Condition.Check(currPt.Tarc.R.HasValue, "currPt tarc radius is not assigned.");


            double beginX;
            double beginY;
            double endX;
            double endY;

            double prevAngle = GeometryUtils.CartesianAngle(prevPt.X - currPt.X, prevPt.Y - currPt.Y);
            double nextAngle = GeometryUtils.CartesianAngle(nextPt.X - currPt.X, nextPt.Y - currPt.Y);

            // Leg angles are moved into (-180, 180] so their difference and mean can be compared
            // across the positive X axis.
            if (prevAngle > +180.0) prevAngle -= 360.0;
            if (nextAngle > +180.0) nextAngle -= 360.0;

            // delta is the corner angle between the two legs, folded into [0, 180].
            double delta = Math.Abs(nextAngle - prevAngle);
            if (delta > +180.0)
            {
                delta = 360.0 - delta;
            }

            double halfAngle = delta / 2.0;
            while (halfAngle > 90.0)
            {
                halfAngle -= 90;
            }

            // shift = R * tan(90 - half) = R / tan(half), the distance from the corner to each
            // tangent point.
            double shift = currPt.Tarc.R.Value * Math.Tan(global::EDP.Utils.DegreesToRadians(90 - halfAngle));

            // sint1 + shift is the leg length, so the weighted mean puts Begin on the prev leg
            // exactly shift from currPt, and End likewise on the next leg.
            double sint1 = GeometryUtils.GetDistanceBetweenPoints(prevPt.X, prevPt.Y, currPt.X, currPt.Y) - shift;
            double sint2 = GeometryUtils.GetDistanceBetweenPoints(nextPt.X, nextPt.Y, currPt.X, currPt.Y) - shift;

            beginX = (sint1 * currPt.X + shift * prevPt.X) / (sint1 + shift);
            beginY = (sint1 * currPt.Y + shift * prevPt.Y) / (sint1 + shift);

            endX = (sint2 * currPt.X + shift * nextPt.X) / (sint2 + shift);
            endY = (sint2 * currPt.Y + shift * nextPt.Y) / (sint2 + shift);

            //calculation of center

            int sgnCos = 1;
            int sgnSin = 1;

            // The center lies on the bisector of the two legs. Its direction is the mean leg
            // angle, turned by 180 when the legs straddle the -180/180 seam, then moved into [0,
            // 360); only its quadrant is used, to choose the signs.
            delta = nextAngle + prevAngle;
            delta /= 2.0;
            if (Math.Abs(nextAngle - prevAngle) > +180.0)
            {
                delta += 180.0;
            }
            if (delta < 0)
            {
                delta += 360.0;
            }

            if (delta >= 0 && delta <= 90)
            {
                sgnCos = 1;
                sgnSin = 1;
            }
            else if (delta >= 90 && delta <= 180)
            {
                sgnCos = -1;
                sgnSin = 1;
            }
            else if (delta >= 180 && delta <= 270)
            {
                sgnCos = -1;
                sgnSin = -1;
            }
            else if (delta >= 270 && delta <= 360)
            {
                sgnCos = 1;
                sgnSin = -1;
            }



            // Distance from the corner to the center: the hypotenuse of the right triangle with
            // legs shift and R.
            double hypot = Math.Sqrt(Math.Pow(shift, 2) + Math.Pow(currPt.Tarc.R.Value, 2));


            double opposite = 0;
            // The bisector's angle from the X axis, folded to [0, 90], sets the size of the center
            // offset; sgnCos and sgnSin restore its quadrant.
            delta = Math.Abs(nextAngle + prevAngle);
            delta /= 2.0;
            while (delta > 90)
            {
                delta -= 180;
            }

            delta = Math.Abs(delta);

            // Rotating (hypot, 0) leaves hypot * cos and hypot * sin in hypot and opposite,
            // rounded to whole units by RotatePoint.
            GeometryUtils.RotatePoint(0, 0, delta, ref hypot, ref opposite);

            var arc = new Arc
            {
                Begin = new Pt(beginX, beginY),
                End = new Pt(endX, endY),
                R = currPt.Tarc.R
            };

            // The turn is CW when the next leg's angle is larger. The rule is reversed when the
            // legs straddle the seam, since the larger value then lies on the other side.
            if (Math.Abs(nextAngle - prevAngle) > +180.0)
            {
                arc.Direction = nextAngle > prevAngle ? ArcDirection.CCW : ArcDirection.CW;
            }
            else
            {
                arc.Direction = nextAngle > prevAngle ? ArcDirection.CW : ArcDirection.CCW;
            }

            arc.PhysicalCenter = new CoordPoint(sgnCos * hypot + currPt.X, sgnSin * opposite + currPt.Y);

            return arc;
        }
    }
}
