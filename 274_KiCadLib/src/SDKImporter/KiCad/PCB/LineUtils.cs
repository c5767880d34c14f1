/*
 * Rounds or cuts the corners of a line's vertex list before it is drawn. PrepareVerticesForDrawing
 * picks the mode and appends the result to the caller's list. MakeFillets and MakeChamfers walk
 * the vertices and find each corner point's neighbours, wrapping around at both ends. They pass
 * each corner to MakeArc, which replaces it with a tangent arc, or to MakeChamfer, which returns
 * the cut start and moves the corner point itself to the cut end. Both helpers cap the size at
 * half the shorter adjoining edge.
 */
using EDP;
using KiCadLib;
using KiCadLib.PCB;
using SDKImporter.Common.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using VertexList = KiCadLib.PCB.VertexList;

namespace SDKImporter.KiCad.PCB;

internal static class LineUtils
{
    /// <summary>
    /// Selects how PrepareVerticesForDrawing treats each corner point: copy it unchanged, replace
    /// it with a tangent arc, or cut it with a straight segment.
    /// </summary>
    internal enum LineProcessType
    {
        NO_PROCESS,
        MAKE_FILLET,
        MAKE_CHAMFER
    }

    //------------------------------------------------------------
    /// <summary>
    ///     Prepares the vertices for drawing.
    /// </summary>
    /// <param name="line">The line containing vertices.</param>
    /// <param name="preparedVertices">The prepared vertices. Must not be <c>null</c>.</param>
    /// <param name="processType">Type of the process (none, fillet or chamfer).</param>
    /// <param name="processSize">Size of the process (fillet radius or chamfer size).</param>
    public static void PrepareVerticesForDrawing(Line line, VertexList preparedVertices,
        LineProcessType processType = LineProcessType.NO_PROCESS, double processSize = 0)
    {
        // A fillet or chamfer is applied only when the size is positive; a zero or negative size
        // falls through to the plain copy at the end, whatever processType says.
        if (processType == LineProcessType.MAKE_FILLET && processSize > 0)
        {
            // The result is built in a separate list and then appended, so anything already in
            // preparedVertices stays ahead of the new vertices.
            var tempVertices = new VertexList();

            MakeFillets(line.Vertices, tempVertices, processSize);

            preparedVertices.AddRange(tempVertices);

            return;
        }

        if (processType == LineProcessType.MAKE_CHAMFER && processSize > 0)
        {
            var tempVertices = new VertexList();

            MakeChamfers(line.Vertices, tempVertices, processSize);

            preparedVertices.AddRange(tempVertices);

            return;
        }

        preparedVertices.AddRange(line.Vertices);
    }

    //------------------------------------------------------------
    /// <summary>
    ///     Makes a fillets.
    /// </summary>
    /// <param name="srcVertices">Source vertices.</param>
    /// <param name="processedVertices">Processed vertices.</param>
    /// <param name="r">Radius of the fillets.</param>
    private static void MakeFillets(VertexList srcVertices, VertexList processedVertices, double r)
    {
        // Each Pt corner becomes exactly one Arc whose ends lie on the two adjoining edges.
        // Vertices that are not Pt, such as existing arcs, are copied unchanged, so the output has
        // as many elements as the input.
        for (var i = 0; i < srcVertices.Count; i++)
        {
            var vertex = srcVertices.ElementAt(i);

            if (vertex is Pt currPt)
            {
                var prevPt = srcVertices.GetPoint(i - 1, -1);

                // When GetPoint finds no earlier point, the list is treated as closed and the last
                // element becomes the previous neighbour: its own position if it is a Pt, or its
                // End if it is an Arc. If it is neither, prevPt stays null and MakeArc's check
                // rejects it.
                if (prevPt is null)
                {
                    if (srcVertices.ElementAt(srcVertices.Count - 1) is Pt prevVertPt)
                    {
                        prevPt = prevVertPt;
                    }
                    else if (srcVertices.ElementAt(srcVertices.Count - 1) is Arc prevVertArc)
                    {
                        prevPt = prevVertArc.End;
                    }
                }

                var nextPt = srcVertices.GetPoint(i + 1, 1);

                // The same wrap-around applies to the following neighbour, which is taken from the
                // first element, using Begin when that element is an Arc.
                if (nextPt is null)
                {
                    if (srcVertices.ElementAt(0) is Pt nextVertPt)
                    {
                        nextPt = nextVertPt;
                    }
                    else if (srcVertices.ElementAt(0) is Arc nextVertArc)
                    {
                        nextPt = nextVertArc.Begin;
                    }
                }

                var arc = MakeArc(currPt, prevPt, nextPt, r);
                processedVertices.Add(arc);
            }
            else
            {
                processedVertices.Add(vertex);
            }
        }
    }

    //------------------------------------------------------------
    /// <summary>
    ///     Makes a chamfers.
    /// </summary>
    /// <param name="srcVertices">Source vertices.</param>
    /// <param name="processedVertices">Processed vertices.</param>
    /// <param name="r">Chamfer's length.</param>
    private static void MakeChamfers(VertexList srcVertices, VertexList processedVertices, double r)
    {
        // Each Pt corner becomes two points: the cut start A, then the corner point moved to the
        // cut end B. The output therefore grows by one vertex per point, while other vertices pass
        // through unchanged.
        for (var i = 0; i < srcVertices.Count; i++)
        {
            var vertex = srcVertices.ElementAt(i);

            if (vertex is Pt currPt)
            {
                var prevPt = srcVertices.GetPoint(i - 1, -1);

                if (prevPt is null)
                {
                    if (srcVertices.ElementAt(srcVertices.Count - 1) is Pt prevVertPt)
                    {
                        prevPt = prevVertPt;
                    }
                    else if (srcVertices.ElementAt(srcVertices.Count - 1) is Arc prevVertArc)
                    {
                        prevPt = prevVertArc.End;
                    }
                }

                var nextPt = srcVertices.GetPoint(i + 1, 1);

                if (nextPt is null)
                {
                    if (srcVertices.ElementAt(0) is Pt nextVertPt)
                    {
                        nextPt = nextVertPt;
                    }
                    else if (srcVertices.ElementAt(0) is Arc nextVertArc)
                    {
                        nextPt = nextVertArc.Begin;
                    }
                }

                // MakeChamfer moves currPt to B and returns A, so the order of these two Adds
                // gives A then B along the path.
                var pt = MakeChamfer(currPt, prevPt, nextPt, r);
                processedVertices.Add(pt);
                processedVertices.Add(currPt);
            }
            else
            {
                processedVertices.Add(vertex);
            }
        }
    }

    //------------------------------------------------------------
    /// <summary>
    ///     Makes an arc.
    /// </summary>
    /// <param name="currPt">The current point (vertex).</param>
    /// <param name="prevPt">The previous point (vertex).</param>
    /// <param name="nextPt">The next point (vertex).</param>
    /// <param name="r">Radius of the arc.</param>
    /// <returns>The Arc element.</returns>
    private static Arc MakeArc(Pt currPt, Pt prevPt, Pt nextPt, double r)
    {
        // All three points are required. r is checked only against zero, and the callers in this
        // class reach here only with a positive size.
        Condition.Check(currPt != null, "currPt is not assigned.");
        Condition.Check(prevPt != null, "prevPt is not assigned.");
        Condition.Check(nextPt != null, "nextPt is not assigned.");
        Condition.Check(r != 0, "arc radius is not assigned.");

        double Ax, Ay;
        double Bx, By;

        // Edge lengths and directions are measured outward from the corner toward each neighbour.
        var line1Lenght = GeometryUtils.GetDistanceBetweenPoints(prevPt.X, prevPt.Y, currPt.X, currPt.Y);
        var line2Lenght = GeometryUtils.GetDistanceBetweenPoints(nextPt.X, nextPt.Y, currPt.X, currPt.Y);

        var line1Angle = GeometryUtils.CartesianAngle(prevPt.X - currPt.X, prevPt.Y - currPt.Y);
        var line2Angle = GeometryUtils.CartesianAngle(nextPt.X - currPt.X, nextPt.Y - currPt.Y);

        var parentArcLength = Math.Min(line1Lenght, line2Lenght);
        // The radius is capped at half the shorter edge so the tangent points of two neighbouring
        // fillets cannot pass each other. For example, r = 5 with edges 4 and 10 gives an
        // effective radius of 2.
        var effectiveCornerR = Math.Min(r, parentArcLength / 2);

        // Both directions are moved from 0..360 into -180..180 so that their difference and their
        // sum can be folded below.
        if (line1Angle > 180)
        {
            line1Angle -= 360;
        }

        if (line2Angle > 180)
        {
            line2Angle -= 360;
        }

        // This gives the interior angle between the two edges, in the range 0..180.
        var angle = Math.Abs(line2Angle - line1Angle);

        if (angle > 180)
        {
            angle = 360 - angle;
        }

        var corner1 = angle / 2;

        while (corner1 > 90)
        {
            corner1 -= 90;
        }

        // offset, equal to R / tan(half the interior angle), is the distance from the corner to
        // each tangent point. Worked case: corner (0,0), prev (10,0), next (0,10) and r = 2 give
        // directions 0 and 90, interior angle 90, corner1 45 and offset 2.
        var offset = effectiveCornerR * Math.Tan(Utils.DegreesToRadians(90.0 - corner1));
        var temp1 = line1Lenght - offset;
        var temp2 = line2Lenght - offset;

        // Each tangent point is a weighted mean of the corner and a neighbour whose weights sum to
        // the edge length. This places it offset units from the corner along that edge, so the
        // worked case gives A = (2,0) and B = (0,2).
        Ax = (temp1 * currPt.X + offset * prevPt.X) / (temp1 + offset);
        Ay = (temp1 * currPt.Y + offset * prevPt.Y) / (temp1 + offset);
        Bx = (temp2 * currPt.X + offset * nextPt.X) / (temp2 + offset);
        By = (temp2 * currPt.Y + offset * nextPt.Y) / (temp2 + offset);

        var xR = 1;
        var yR = 1;

        // The mean of the two directions is the bisector. When the directions differ by more than
        // 180, the mean points away from the inside of the corner, so it is turned by 180. The
        // quadrant of the result sets the signs xR and yR; in the worked case it is 45, so both
        // are +1.
        angle = line2Angle + line1Angle;
        angle /= 2;

        if (Math.Abs(line2Angle - line1Angle) > 180)
        {
            angle += 180;
        }

        if (angle < 0)
        {
            angle += 360;
        }

        if (angle >= 0 && angle <= 90)
        {
            xR = 1;
            yR = 1;
        }
        else if (angle >= 90 && angle <= 180)
        {
            xR = -1;
            yR = 1;
        }
        else if (angle >= 180 && angle <= 270)
        {
            xR = -1;
            yR = -1;
        }
        else if (angle >= 270 && angle <= 360)
        {
            xR = 1;
            yR = -1;
        }

        // centr1 is the distance from the corner to the arc centre along the bisector,
        // sqrt(offset² + R²), which is about 2.83 in the worked case.
        var centr1 = Math.Sqrt(Math.Pow(offset, 2) + Math.Pow(effectiveCornerR, 2));
        var centr2 = 0.0;
        angle = Math.Abs(line2Angle + line1Angle);
        angle /= 2;

        // The folded, absolute bisector angle gives only a magnitude. RotatePoint turns (centr1,
        // 0) by it through the ref arguments, and xR and yR then restore the signs, placing the
        // worked centre at (2,2).
        while (angle > 90)
        {
            angle -= 180;
        }

        angle = Math.Abs(angle);

        GeometryUtils.RotatePoint(0, 0, angle, ref centr1, ref centr2);

        // Direction depends on which edge direction is larger and whether the two straddle the
        // ±180 seam. The worked case, 0 then 90, yields CW, running from A = (2,0) to B = (0,2)
        // about (2,2).
        var result = new Arc
        {
            Begin = new Pt(Ax, Ay),
            End = new Pt(Bx, By),
            R = effectiveCornerR,
            Direction = Math.Abs(line2Angle - line1Angle) > 180
                ? (line2Angle > line1Angle ? ArcDirection.CCW : ArcDirection.CW)
                : (line2Angle > line1Angle ? ArcDirection.CW : ArcDirection.CCW),
            PhysicalCenter = new CoordPoint(xR * centr1 + currPt.X, yR * centr2 + currPt.Y)
        };

        return result;
    }

    //------------------------------------------------------------
    /// <summary>
    ///     Makes a chamfer.
    /// </summary>
    /// <param name="currPt">The current point (vertex).</param>
    /// <param name="prevPt">The previous point (vertex).</param>
    /// <param name="nextPt">The next point (vertex).</param>
    /// <param name="r">Chamfer's length.</param>
    private static Pt MakeChamfer(Pt currPt, Pt prevPt, Pt nextPt, double r)
    {
        // The steps up to the cut points repeat those of MakeArc; the centre and direction are not
        // computed here.
        Condition.Check(currPt != null, "currPt is not assigned.");
        Condition.Check(prevPt != null, "prevPt is not assigned.");
        Condition.Check(nextPt != null, "nextPt is not assigned.");
        Condition.Check(r != 0, "arc radius is not assigned.");

        double Ax, Ay;
        double Bx, By;

        var line1Lenght = GeometryUtils.GetDistanceBetweenPoints(prevPt.X, prevPt.Y, currPt.X, currPt.Y);
        var line2Lenght = GeometryUtils.GetDistanceBetweenPoints(nextPt.X, nextPt.Y, currPt.X, currPt.Y);

        var line1Angle = GeometryUtils.CartesianAngle(prevPt.X - currPt.X, prevPt.Y - currPt.Y);
        var line2Angle = GeometryUtils.CartesianAngle(nextPt.X - currPt.X, nextPt.Y - currPt.Y);

        var parentArcLength = Math.Min(line1Lenght, line2Lenght);
        var effectiveCornerR = Math.Min(r, parentArcLength / 2);

        if (line1Angle > 180)
        {
            line1Angle -= 360;
        }

        if (line2Angle > 180)
        {
            line2Angle -= 360;
        }

        var angle = Math.Abs(line2Angle - line1Angle);

        if (angle > 180)
        {
            angle = 360 - angle;
        }

        var corner1 = angle / 2;

        while (corner1 > 90)
        {
            corner1 -= 90;
        }

        // temp1 is the cut distance from the corner along each edge, r / tan(half the interior
        // angle). It equals r at a right angle and is about 1.15 for r = 2 at a 120° corner.
        var temp1 = effectiveCornerR * Math.Tan(Utils.DegreesToRadians(90.0 - corner1));
        var line1Shorten = line1Lenght - temp1;
        var line2Shorten = line2Lenght - temp1;

        Ax = (line1Shorten * currPt.X + temp1 * prevPt.X) / (line1Shorten + temp1);
        Ay = (line1Shorten * currPt.Y + temp1 * prevPt.Y) / (line1Shorten + temp1);
        Bx = (line2Shorten * currPt.X + temp1 * nextPt.X) / (line2Shorten + temp1);
        By = (line2Shorten * currPt.Y + temp1 * nextPt.Y) / (line2Shorten + temp1);

        // The corner point is moved to B so the caller can keep it as the end of the chamfer,
        // while the new point A, carrying the same Width, starts it.
        currPt.X = Bx;
        currPt.Y = By;

        return new Pt(Ax, Ay) { Width = currPt.Width };
    }
}
