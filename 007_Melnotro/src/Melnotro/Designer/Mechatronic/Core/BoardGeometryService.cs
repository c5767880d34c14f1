/*
 * Computes 2D geometry for board objects and converts 3D body transforms into top or bottom
 * component placements. It turns polylines, arcs, circles, ellipses, elliptical arcs and B-splines
 * into integer BoardPoint sets, and it also builds hole and slot shapes, simplifies and chains
 * shapes, and translates a whole design. GetShapeBoundingBox2 dispatches on ShapeType. For
 * ellipses, elliptical arcs and B-splines it boxes the points from the matching outline method,
 * and complex shapes recurse and merge their child boxes through GetRectsBoundingBox. The
 * elliptical-arc and cubic B-spline point sets hold endpoints and curve extremes rather than an
 * ordered path, so they suit bounding and not drawing. The class is exported through MEF, and its
 * one injected service is read only by SimplifyPolyline(PolylineShape).
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using LinearAlgebra.Matricies;

namespace Melnotro.Designer.Mechatronic.Core;

[Export(typeof(IBoardGeometryService))]
public class BoardGeometryService : IBoardGeometryService
{
    /// <summary>
    /// Degrees between samples on circles and circular arcs. The same value, 10, also serves as the
    /// board-unit distance tolerance for AreClose in AreBoardObjectPlacementsEqual and
    /// NormalizeShapeChain.
    /// </summary>
    private const int CircularStepAngle = 10;

    /// <summary>
    /// Injected by MEF and read only by the single-argument SimplifyPolyline, which needs
    /// coordinates in millimetres.
    /// </summary>
    [Import] private IMeasurementUnitsService measurementUnitsService;

    /// <summary>
    /// Mul, Add and Sub are componentwise (x, y) tuple arithmetic, used to build the cubic
    /// coefficients in GetBSpline3OutlinePoints.
    /// </summary>
    public static Tuple<double, double> Mul(double val, Tuple<double, double> src)
    {
        return Tuple.Create(val * src.Item1, val * src.Item2);
    }

    public static Tuple<double, double> Add(Tuple<double, double> a, Tuple<double, double> b)
    {
        return Tuple.Create(a.Item1 + b.Item1, a.Item2 + b.Item2);
    }

    public static Tuple<double, double> Sub(Tuple<double, double> a, Tuple<double, double> b)
    {
        return Tuple.Create(a.Item1 - b.Item1, a.Item2 - b.Item2);
    }

    /// <summary>
    /// Copies Location and Rotation. Because rotating a circle leaves its shape unchanged, a
    /// circular hole's rotation is forced to 0, so it never makes two placements differ in
    /// AreBoardObjectPlacementsEqual.
    /// </summary>
    public static BoardObjectPlacementData CreateBoardObjectPlacementData(BoardObject boardObject)
    {
        var placement = new BoardObjectPlacementData { Location = boardObject.Location, Rotation = boardObject.Rotation };
            
        // The && short-circuit ensures the BoardHole cast runs only after ObjectType has matched
        // Hole.
        if (boardObject.ObjectType == BoardObjectType.Hole && ((BoardHole)boardObject).HoleType == HoleType.Circular)
            placement.Rotation = 0;
        return placement;
    }

    /// <summary>
    /// Samples angles 0, 10, …, 360 inclusive, which gives 37 points. The last point repeats the
    /// first, so the outline closes.
    /// </summary>
    public static BoardPoint[] GetCircleOutlinePoints(CircleShape circle)
    {
        var points = new List<BoardPoint>();
        var radius = circle.Diameter * 0.5;
        for (int angle = 0; angle <= 360; angle += CircularStepAngle)
        {
            points.Add(ArcUtils.ComputePointByAngle(circle.Center, radius, angle));
        }

        return points.ToArray();
    }

    /// <summary>
    /// Samples the ellipse at 30-degree parameter steps, as Center + A·u·cos t + B·u⊥·sin t. Here u
    /// is the unit major-axis direction and u⊥ is u turned 90° counterclockwise. Only the length of
    /// the minor-axis vector is used, not its direction.
    /// </summary>
    public static BoardPoint[] GetEllipseOutlinePoints(EllipseShape ellipse)
    {
        var minor = ellipse.MinorAxisPoint;
        var major = ellipse.MajorAxisPoint;

        // ax, ay and bx, by are the major and minor axis vectors relative to the centre.
        double ax = major.X - ellipse.Center.X; 
        double bx = minor.X - ellipse.Center.X; 
        double ay = major.Y - ellipse.Center.Y; 
        double by = minor.Y - ellipse.Center.Y;

        double lengthA = Math.Sqrt(ax * ax + ay * ay);
        double lengthB = Math.Sqrt(bx * bx + by * by);

        // With a zero-length axis there is no direction to normalise (dividing by lengthA would
        // fail). So the ellipse is reduced to the four axis endpoints ±a and ±b around the centre,
        // truncated to int.
        if (lengthA == 0 || lengthB == 0)
        {
            return new[]
            {
                new BoardPoint((int)(ellipse.Center.X - ax), (int)(ellipse.Center.Y-ay)),
                new BoardPoint((int)(ellipse.Center.X+ax), (int)(ellipse.Center.Y + ay)),
                new BoardPoint((int)(ellipse.Center.X - bx), (int)(ellipse.Center.Y - by)),
                new BoardPoint((int)(ellipse.Center.X + bx), (int)(ellipse.Center.Y + by))
            };
        }

        var unitX = ax / lengthA;
        var unitY = ay / lengthA;

        var points = new List<BoardPoint>();

        const double twoPi = 2 * Math.PI;
        const double step = (2.0 * Math.PI) / 12.0;

        // Because t accumulates floating-point steps, the final sample near 2π may or may not be
        // produced. Every point is rounded individually before the centre is added.
        for (double t = 0.0; t <= twoPi; t += step)
        {
            double cosT = Math.Cos(t);
            double sinT = Math.Sin(t);

            // Rotates the local point (A cos t, B sin t) by the major-axis angle: x' = x·ux − y·uy
            // and y' = x·uy + y·ux.
            double qx = lengthA * unitX * cosT - lengthB * unitY * sinT;
            double qy = lengthA * unitY * cosT + lengthB * unitX * sinT;

            points.Add(new BoardPoint(ellipse.Center.X + (int)Math.Round(qx), ellipse.Center.Y + (int)Math.Round(qy)));
        }

        return points.ToArray();
    }

    /// <summary>
    /// Returns the start point, the end point, and any x or y extremes of the ellipse that lie
    /// strictly inside the swept parameter range. That is enough to bound the arc, but the points
    /// are not an ordered path.
    /// </summary>
    public static BoardPoint[] GetEllipticalArcOutlinePoints(EllipticalArcShape arc)
    {
        // The parameter sweep below always runs upward from start to end. A clockwise arc is
        // therefore reversed first, working on a Clone so that the argument itself is not
        // reversed.
        if (arc.Clockwise)
        {
            arc = (EllipticalArcShape)arc.Clone();
            arc.Reverse();
        }

        double xs = arc.StartPoint.X - arc.Center.X;
        double ys = arc.StartPoint.Y - arc.Center.Y;
        double xe = arc.EndPoint.X - arc.Center.X;
        double ye = arc.EndPoint.Y - arc.Center.Y;

        double xmaj = arc.MajorAxisPoint.X - arc.Center.X;
        double ymaj = arc.MajorAxisPoint.Y - arc.Center.Y;
        double xmin = arc.MinorAxisPoint.X - arc.Center.X;
        double ymin = arc.MinorAxisPoint.Y - arc.Center.Y;

        var lengthA = Math.Sqrt(xmaj * xmaj + ymaj * ymaj);
        var lengthB = Math.Sqrt(xmin * xmin + ymin * ymin);

        // The endpoints are always included. If either axis has zero length, they are the whole
        // result.
        var points = new List<BoardPoint>(new[] { arc.StartPoint, arc.EndPoint });
            
        if (lengthA == 0 || lengthB == 0)
            return points.ToArray();

        var unitX = xmaj / lengthA;
        var unitY = ymaj / lengthA;

        // Each endpoint is projected onto the major axis and onto its perpendicular, then divided
        // by A and B respectively, to recover its ellipse parameter t in (−π, π].
        var ts = Math.Atan2((ys * unitX - xs * unitY) / lengthB, (xs * unitX + ys * unitY) / lengthA);
        var te = Math.Atan2((ye * unitX - xe * unitY) / lengthB, (xe * unitX + ye * unitY) / lengthA);

        // This makes the sweep increase from ts. For example, ts = 3 and te = −3 gives te ≈ 3.28,
        // a short sweep across π rather than a long one backwards.
        if (te < ts)
            te += 2 * Math.PI;

        double t1, t2, t3, t4;

        // t1 solves dx/dt = −A·ux·sin t − B·uy·cos t = 0, giving tan t = −B·uy/(A·ux). t3 is the
        // opposite x extreme, half a turn away and kept in (−π, π]. c1 cannot be zero here,
        // because A and B are nonzero and u is a unit vector.
        var c1 = Math.Sqrt(lengthB * lengthB * unitY * unitY + lengthA * lengthA * unitX * unitX);
        var sinT1 = lengthB * unitY / c1;
        var cosT1 = -lengthA * unitX / c1;
        t1 = Math.Atan2(sinT1, cosT1);
        t3 = t1 + Math.PI * (t1 < 0 ? 1 : -1);

        // t2 solves dy/dt = −A·uy·sin t + B·ux·cos t = 0, giving tan t = B·ux/(A·uy). t4 is the
        // opposite y extreme.
        var c2 = Math.Sqrt(lengthA * lengthA * unitY * unitY + lengthB * lengthB * unitX * unitX);
        var sinT2 = lengthB * unitX / c2;
        var cosT2 = lengthA * unitY / c2;
        t2 = Math.Atan2(sinT2, cosT2);
        t4 = t2 + Math.PI * (t2 < 0 ? 1 : -1);

        // The sweep can reach up to ts + 2π, that is beyond π. So each extreme is also tried one
        // full turn later.
        var candidates = new[] { t1, t2, t3, t4, t1 + 2 * Math.PI, t2 + 2 * Math.PI, t3 + 2 * Math.PI, t4 + 2 * Math.PI };

        foreach (var t in candidates)
        {
            // Strict comparisons skip extremes that coincide with an endpoint, since the endpoints
            // are already in the list.
            if (ts < t && t < te)
            {
                var cos_t = Math.Cos(t);
                var sin_t = Math.Sin(t);
                var qx = lengthA * unitX * cos_t - lengthB * unitY * sin_t;
                var qy = lengthA * unitY * cos_t + lengthB * unitX * sin_t;
                points.Add(new BoardPoint(arc.Center.X + (int)Math.Round(qx), arc.Center.Y + (int)Math.Round(qy)));
            }
        }

        return points.ToArray();
    }
        

    /// <summary>
    /// Only order 4 (cubic) curves get extreme-point analysis. Other orders fall back to their
    /// control points, whose box encloses a B-spline curve.
    /// </summary>
    public static BoardPoint[] GetBSplineOutlinePoints(BSplineShape bspline)
    {
        if (bspline.Order == 4) //cubic b-spline
            return GetBSpline3OutlinePoints(bspline);
        return bspline.ControlPoints.ToArray();         
    }

    static bool IsNaN(Tuple<double, double> src)
    {
        return double.IsNaN(src.Item1) || double.IsNaN(src.Item2);
    }

    /// <summary>
    /// Returns the real roots of a·x² + b·x + c, smaller-sign first. A double root appears twice
    /// and a negative discriminant gives none. When a is 0, the divisions produce infinities or
    /// NaN, which later range checks reject.
    /// </summary>
    static double[] Solve2(double a, double b, double c)
    {
        var d = b * b - 4 * a * c;
        if (d < 0)
            return new double[] { };

        var sqd = Math.Sqrt(d);
        return new[] { (-b - sqd) / (2 * a), (-b + sqd) / (2 * a) };
    }

    /// <summary>
    /// For each knot span of nonzero length, the curve is approximated by the cubic Hermite P(a) =
    /// P0 + A3·a + A1·a² + A2·a³, built from the endpoint values and the derivatives scaled by dt.
    /// The roots of its derivative 3·A2·a² + 2·A1·a + A3, solved separately for x and y, mark the
    /// span's extremes.
    /// </summary>
    static BoardPoint[] GetBSpline3OutlinePoints(BSplineShape bspline)
    {
        var epsilon = 1e-14;
        var boundaries = new List<double>();
        // Each span contributes its start knot. Spans shorter than epsilon, such as repeated
        // knots, contribute only that knot and no extremes.
        for (int i = 1; i < bspline.Knots.Count(); ++i)
        {
            var t0 = bspline.Knots[i - 1];
            var t1 = bspline.Knots[i];
            var dt = t1 - t0;
            boundaries.Add(t0);
            if (Math.Abs(dt) > epsilon)
            {
                var delta = Sub(bspline.Evaluate(t1), bspline.Evaluate(t0));
                var C1 = Mul(dt, bspline.EvaluateDerivative(t0));
                var C2 = Mul(dt, bspline.EvaluateDerivative(t1));
                var A3 = C1;
                // Checking the Hermite form: A2 = C1 + C2 − 2Δ, and A1 = Δ − C1 − A2 = 3Δ − 2C1 −
                // C2, which matches the standard cubic Hermite coefficients.
                var A2 = Sub(Add(C1, C2), Mul(2, delta));
                var A1 = Sub(Sub(delta, C1), A2);
                var t = new List<double>();
                t.AddRange(Solve2(3 * A2.Item1, 2 * A1.Item1, A3.Item1));
                t.AddRange(Solve2(3 * A2.Item2, 2 * A1.Item2, A3.Item2));
                foreach (var a in t)
                {
                    // Only roots with local parameter in [0, 1) are mapped back to the global
                    // parameter, as t0 + dt·a. NaN and infinite roots fail this test.
                    if (0 <= a && a < 1)
                        boundaries.Add(t0 + dt * a);
                }
            }
        }

        var points = new List<BoardPoint>();
        // Distinct drops repeated knots. Parameters where Evaluate yields NaN in either coordinate
        // are skipped rather than rounded.
        foreach (var p in boundaries.Distinct())
        {
            var c = bspline.Evaluate(p);
            if (!IsNaN(c))
                points.Add(new BoardPoint { X = (int)Math.Round(c.Item1), Y = (int)Math.Round(c.Item2) });
        }

        return points.ToArray();
    }

    /// <summary>
    /// Concatenates the outline points of all shapes in input order. Complex, parabola and
    /// simple-arc shapes, or any other type not listed, throw.
    /// </summary>
    public BoardPoint[] GetShapeOutlinePoints(GeometricShape[] shapes)
    {
        var points = new List<BoardPoint>();
        foreach (var shape in shapes)
        {
            switch (shape.ShapeType)
            {
                case GeometricShapeType.Polyline:
                    {
                        var polyline = (PolylineShape)shape;
                        points.AddRange(polyline.Points);
                        break;
                    }
                case GeometricShapeType.Arc:
                    {
                        var arc = (ArcShape)shape;
                        points.AddRange(GetArcOutlinePoints(arc));
                        break;
                    }
                case GeometricShapeType.Circle:
                    points.AddRange(GetCircleOutlinePoints(shape as CircleShape));
                    break;
                case GeometricShapeType.Ellipse:
                    {
                        var ellipse = (EllipseShape)shape;
                        points.AddRange(GetEllipseOutlinePoints(ellipse));
                        break;
                    }
                case GeometricShapeType.EllipticalArc:
                    {
                        var arc = (EllipticalArcShape)shape;
                        points.AddRange(GetEllipticalArcOutlinePoints(arc));
                        break;
                    }
                case GeometricShapeType.BSpline:
                    {
                        var bspline = (BSplineShape)shape;
                        points.AddRange(GetBSplineOutlinePoints(bspline));
                        break;
                    }
                default:
                    throw new Exception();
            }
        }

        return points.ToArray();
    }

    /// <summary>
    /// Returns the start point, the end point and every multiple of 10° strictly past the start
    /// angle up to the end. For example, 25°→95° gives samples 30°…90°, and 350°→20° wraps to
    /// samples 350°, 360° and 370°.
    /// </summary>
    public static BoardPoint[] GetArcOutlinePoints(ArcShape arc)
    {
        if (arc.Clockwise)
        {
            arc = (ArcShape)arc.Clone();
            arc.Reverse();
        }

        var step = CircularStepAngle;
        var start = (int)Math.Ceiling(arc.StartAngle / step);
        int end;
        // When the arc crosses 0°, the end angle is lifted by 360 so the sample loop still counts
        // upward.
        if (arc.StartAngle < arc.EndAngle)
            end = (int)Math.Ceiling(arc.EndAngle / step);
        else
            end = (int)Math.Ceiling((360 + arc.EndAngle) / step);

        var points = new List<BoardPoint>(new[] { arc.StartPoint, arc.EndPoint });
        for (int r = start; r < end; ++r)
            points.Add(arc.Evaluate(r * step));
        return points.ToArray();
    }

    /// <summary>
    /// Builds a hole outline centred on the origin. Circular holes become a circle of the hole
    /// diameter. Square holes become a closed five-point polyline whose first corner is repeated.
    /// Slots become a stadium of Size.X by Size.Y. Any other HoleType throws.
    /// </summary>
    public GeometricShape GetHoleShape(BoardHole hole)
    {
        if (hole.HoleType == HoleType.Circular)
        {
            return new CircleShape { Center = new BoardPoint(0, 0), Diameter = hole.Diameter };
        }
        else if (hole.HoleType == HoleType.Square)
        {
            // Integer halves, so odd sizes lose one unit: Size 5 gives ±2.
            var left = hole.Size.X / 2;
            var right = hole.Size.Y / 2;
            return new PolylineShape
            {
                Points = new[] {
                        new BoardPoint(-left, -right),
                        new BoardPoint(left, -right),
                        new BoardPoint(left, right),
                        new BoardPoint(-left, right),
                        new BoardPoint(-left, -right)
                    }
            };
        }
        else if (hole.HoleType == HoleType.Slot)
        {
            return GetStadiumShape(hole.Size.X, hole.Size.Y);
        }

        throw new Exception();
    }


    /// <summary>
    /// Takes the minimum X and minimum Y independently, so the result is the lower corner of the
    /// outline points' box and may not be an outline point itself. With no points, it returns a
    /// default BoardPoint.
    /// </summary>
    public BoardPoint DetermineShapeLocation(ComplexShape complexShape)
    {
        var pointsArray = GetShapeOutlinePoints(complexShape.Shapes);
        if (pointsArray.Length == 0)
            return new BoardPoint();
        else
        {
            // BoardPoint is a value type, so changing currentMinPoint does not alter the array
            // element it was copied from.
            var currentMinPoint = pointsArray[0];
            foreach (var point in pointsArray)
            {
                if (point.X < currentMinPoint.X)
                    currentMinPoint.X = point.X;
                if (point.Y < currentMinPoint.Y)
                    currentMinPoint.Y = point.Y;
            }

            return currentMinPoint;
        }
    }


    /// <summary>
    /// Builds a closed stadium centred on the origin: two straight sides joined by semicircles of
    /// radius half the shorter dimension. Width 100 and height 40 give sides from −30 to 30 at y =
    /// ∓20, with caps at x = ±30. Equal sides take the vertical branch with delta 0, which leaves
    /// two zero-length lines and two semicircles.
    /// </summary>
    public ComplexShape GetStadiumShape(int width, int height)
    {
        var ret = new ComplexShape();
        var horizontal = width > height;
        var side = width > height ? height : width;
        var rad = side / 2;
        var delta = (horizontal ? width - height : height - width) / 2;
        PolylineShape line1;
        PolylineShape line2;
        ArcShape arc1;
        ArcShape arc2;
        if (horizontal)
        {
            line1 = new PolylineShape { Points = new[] { new BoardPoint(-delta, -rad), new BoardPoint(delta, -rad) } };
            line2 = new PolylineShape { Points = new[] { new BoardPoint(delta, rad), new BoardPoint(-delta, rad) } };
            arc1 = new DoubleArc(line1.Points[1], line2.Points[0], rad, true, false).ToArcShape();
            arc2 = new DoubleArc(line2.Points[1], line1.Points[0], rad, true, false).ToArcShape();
        }
        else
        {
            line1 = new PolylineShape { Points = new[] { new BoardPoint(rad, -delta), new BoardPoint(rad, delta) } };
            line2 = new PolylineShape { Points = new[] { new BoardPoint(-rad, delta), new BoardPoint(-rad, -delta) } };
            arc1 = new DoubleArc(line1.Points[1], line2.Points[0], rad, true, false).ToArcShape();
            arc2 = new DoubleArc(line2.Points[1], line1.Points[0], rad, true, false).ToArcShape();
        }

        // The order line1, arc1, line2, arc2 follows the boundary, each piece starting where the
        // previous one ends.
        ret.Shapes = new GeometricShape[] { line1, arc1, line2, arc2 };
        return ret;
    }


    /// <summary>
    /// Components take their body shape from their component type, looked up by id in the design
    /// data. Holes are built by GetHoleShape. Any other object type throws.
    /// </summary>
    public GeometricShape GetBoardObjectShape(BoardObject boardObject, IDesignData boardData)
    {
        switch (boardObject.ObjectType)
        {
            case BoardObjectType.Component:
                    return boardData.GetComponentTypeById(((BoardComponent)boardObject).ComponentType.Id).BodyShape.Shape;
            case BoardObjectType.Cutout:
                    return ((BoardCutout)boardObject).Shape;
            case BoardObjectType.BoardArea:
                    return ((BoardArea)boardObject).Shape;
            case BoardObjectType.Hole:
                    return GetHoleShape((BoardHole)boardObject);
            default:
                    throw new Exception();
        }
    }


    /// <summary>
    /// Lazily yields one ComplexShape per copper region, carrying the region's hole flag. Segments
    /// with a T value other than 1 or 2 are skipped.
    /// </summary>
    public IEnumerable<GeometricShape> GetCopperObjectShape(CopperDM_Body copper, IDesignData boardData)
    {
        foreach (var shape in copper.Shapes)
        {
            foreach (CopperDM_Region region in shape.Regions)
            {
                var rShapes = new List<GeometricShape>();
                foreach (CopperDM_Segment segment in region.Segments)
                {
                    switch (segment.T)
                    {
                        case 1: // line
                            rShapes.Add(new PolylineShape() { Points = segment.Points.Select(x => x.Point).ToArray() });
                            break;
                        case 2: // arc
                            rShapes.Add(new SimpleArcShape() { Clockwise = segment.CW == 1, Center = segment.Center, StartPoint = segment.StartPoint, EndPoint = segment.EndPoint });
                            break;
                    }
                }
                yield return new ComplexShape() { Shapes =  rShapes.ToArray(), IsHole = region.Hole };
            }
        }
    }

    public BoardObjectPlacementData GetBoardObjectPlacementData(BoardObject boardObject)
    {
        return CreateBoardObjectPlacementData(boardObject);
    }

    public BoardComponentPlacementData GetBoardComponentPlacementData(BoardComponent boardComponent)
    {
        return new BoardComponentPlacementData(boardComponent.Location, boardComponent.Rotation, boardComponent.Placement);
    }


    /// <summary>
    /// Splits a full body transform into the board-plane part (XY location and Z rotation) and an
    /// inner transform (Z offset and X/Y tilt). The inner Z is measured from the board surface on
    /// the chosen side.
    /// </summary>
    private void ConvertBodyTransformIntoComponentPlacementData(BodyTransformation transform, BoardZRange boardZRange, out BoardPoint location, 
        out double rotation, out BoardComponentPlacement placement, out BodyTransformation innerBodyTransform)
    {
        // Convert.ToInt32 rounds to the nearest integer, with ties to even, and throws on values
        // outside the int range.
        location = new BoardPoint(Convert.ToInt32(transform.TranslationX), Convert.ToInt32(transform.TranslationY));
        var innerTs = new BodyTransformation(0, 0, transform.TranslationZ, transform.RotationX, transform.RotationY, 0, 1, 1, 1);
        var attachingTs = new BodyTransformation(0, 0, 0, 0, 0, transform.RotationZ, 1, 1, 1);

        // For a bottom placement, the inner transform is mirrored with the X-axis flip. The
        // attaching transform is then recomputed as transform · inner⁻¹ · flip⁻¹, so that
        // attaching, flip and inner together still compose to the original transform.
        placement = IsTransformationOnTopOfBoard(transform.TransformationMatrix, boardZRange) ?
            BoardComponentPlacement.Top : BoardComponentPlacement.Bottom;
        if (placement == BoardComponentPlacement.Bottom)
        {
            // reverse inner body transformation
            innerTs = BodyTransformation.FromTransformationMatrix(MathUtilities.FlipAxisXTransform * innerTs.TransformationMatrix);
            attachingTs = BodyTransformation.FromTransformationMatrix(transform.TransformationMatrix * innerTs.TransformationMatrix.Inverse * MathUtilities.FlipAxisXTransform.Inverse);
        }
        rotation = attachingTs.RotationZ;

        // Top placements subtract ZTop; bottom placements subtract −ZBottom, which adds ZBottom.
        // With ZTop = 1.6 and TranslationZ = 2.0, the inner Z becomes 0.4.
        innerTs = new BodyTransformation(innerTs.TranslationX, innerTs.TranslationY,
            innerTs.TranslationZ - (placement == BoardComponentPlacement.Top ? boardZRange.ZTop : -boardZRange.ZBottom),
            innerTs.RotationX, innerTs.RotationY, innerTs.RotationZ, 1, 1, 1);
        innerBodyTransform = innerTs;
    }

    /// <summary>
    /// This adds the raw X/Y/Z rotations and the Z translation, converted with Convert.ToInt32,
    /// that the Free3DBody fields keep alongside the split form.
    /// </summary>
    private void ConvertBodyTransformIntoComponentPlacementData(BodyTransformation transform, BoardZRange boardZRange, out BoardPoint location, 
        out double rotation, out BoardComponentPlacement placement, out BodyTransformation innerBodyTransform, 
        out double legacyRotationX, out double legacyRotationY, out double legacyRotationZ, out int legacyStandoffHeight)
    {
        ConvertBodyTransformIntoComponentPlacementData(transform, boardZRange, out location, out rotation, out placement, out innerBodyTransform);

        legacyRotationX = transform.RotationX;
        legacyRotationY = transform.RotationY;
        legacyRotationZ = transform.RotationZ;
        legacyStandoffHeight = Convert.ToInt32(transform.TranslationZ);
    }


    /// <summary>
    /// Writes the split placement, the legacy rotations and standoff, and the unmodified transform
    /// onto the component.
    /// </summary>
    public void ConvertTransformAndApplyToComponent(BoardComponent boardComponent, BoardZRange boardZRange, BodyTransformation transform)
    {
        ConvertBodyTransformIntoComponentPlacementData(transform, boardZRange,
            out var location, out var rotation, out var placement, out var innerBodyTransform,
            out var legacyRotationX, out var legacyRotationY, out var legacyRotationZ, out var legacyStandoffHeight);

        boardComponent.Location = location;
        boardComponent.Rotation = rotation;
        boardComponent.Placement = placement;
        boardComponent.ModelInComponentTransform = innerBodyTransform;
        boardComponent.Free3DBody_RotationX = legacyRotationX;
        boardComponent.Free3DBody_RotationY = legacyRotationY;
        boardComponent.Free3DBody_RotationZ = legacyRotationZ;
        boardComponent.Free3DBody_StandoffHeight = legacyStandoffHeight;
        boardComponent.InnerBodyRelativeToBoardTransform = transform;
    }

    /// <summary>
    /// Uses a row-vector layout, where row 3 holds the translation, so [3, 2] is the Z offset. A
    /// value exactly at ZCenter counts as top.
    /// </summary>
    public bool IsTransformationOnTopOfBoard(DoubleMatrix transformation, BoardZRange boardZRange)
    {
        return transformation[3, 2] >= boardZRange.ZCenter;
    }

    /// <summary>
    /// Removes the model-in-component transform (modelOnBoard · modelInComponent⁻¹) to get the
    /// component's own transform on the board, then reads its XY translation and Z rotation. The
    /// top/bottom side comes from the model's own Z, not from the derived one.
    /// </summary>
    public BoardComponentPlacementData CalculateBoardComponentPlacementData(DoubleMatrix modelOnBoardTransformation,
        DoubleMatrix modelInComponentTransformation,
        BoardZRange boardZRange,
        IErrorHandlingService errorHandlingService,
        string componentDesignator)
    {
        var invertedComponentTransfornmation = modelOnBoardTransformation * modelInComponentTransformation.Inverse;
        double resultx = invertedComponentTransfornmation[3, 0];
        double resulty = invertedComponentTransfornmation[3, 1];
        double resultz = invertedComponentTransfornmation[3, 2];

        var placementTopFirst = modelOnBoardTransformation[3, 2] >= boardZRange.ZCenter;
        var placementWithOverrideTransformation = placementTopFirst ? BoardComponentPlacement.Top : BoardComponentPlacement.Bottom;

        // The side implied by the derived transform is computed only to compare against the
        // original. A mismatch is logged and the original side is kept.
        var placement = BodyTransformation.FromTransformationMatrix(invertedComponentTransfornmation).TranslationZ >= boardZRange.ZCenter ? BoardComponentPlacement.Top : BoardComponentPlacement.Bottom;
        if (placementWithOverrideTransformation != placement)
        {
            errorHandlingService.Logger.Warn($"For component {componentDesignator} original placement does not equal to computed. Used original - {placementWithOverrideTransformation}");
        }

        double rotation;
        // For a bottom placement, the flip is multiplied onto the right before the Z rotation is
        // extracted, so the angle is read in the board's mirrored frame.
        if (placementTopFirst == false)
        {
            var transformWithFlipX = invertedComponentTransfornmation * MathUtilities.FlipAxisXTransform;
            rotation = BodyTransformation.FromTransformationMatrix(transformWithFlipX).RotationZ;
        }
        else
        {
            rotation = BodyTransformation.FromTransformationMatrix(invertedComponentTransfornmation).RotationZ;
        }

        // This is an exact comparison, so any difference from the board surface Z logs a warning.
        // Z is never part of the returned data.
        if ((placementWithOverrideTransformation == BoardComponentPlacement.Top && resultz != boardZRange.ZTop) ||
            (placementWithOverrideTransformation == BoardComponentPlacement.Bottom && resultz != boardZRange.ZBottom))
        {
            errorHandlingService.Logger.Warn($"For component {componentDesignator}, computed Z-coordinate ({resultz}) does not correspond to board placement ({placementWithOverrideTransformation}) and will be ignored");
        }

        return new BoardComponentPlacementData(new BoardPoint(Convert.ToInt32(resultx), Convert.ToInt32(resulty)), rotation, placementWithOverrideTransformation);
    }

    public BoardComponentPlacementData CalculateBoardComponentPlacementData(DoubleMatrix transformation,
        BoardZRange boardZRange,
        IErrorHandlingService errorHandlingService, string componentDesignator)
    {
        // With an identity model-in-component transform, the given matrix is treated as the
        // component's own transform.
        return CalculateBoardComponentPlacementData(transformation, DoubleMatrix.Identity(4), boardZRange,
            errorHandlingService, componentDesignator);
    }

    public bool AreBoardObjectPlacementsEqual(BoardObjectPlacementData a, BoardObjectPlacementData b)
    {
        // Locations must be within 10 board units (CircularStepAngle). Rotations are compared with
        // period 360 to a tolerance of 0.001, so 359.9995 and 0 count as equal.
        if (!MathUtilities.AreClose(a.Location, b.Location, BoardGeometryService.CircularStepAngle) ||
            !MathUtilities.AreCloseNormalizedAngle(MathUtilities.NormalizeAngle(a.Rotation, 360),
                MathUtilities.NormalizeAngle(b.Rotation, 360), 0.001, 360))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Equal only when location, side and rotation all match within the given tolerances. Rotations
    /// are compared with period 360.
    /// </summary>
    public bool AreBoardComponentPlacementsEqual(BoardComponentPlacementData a, BoardComponentPlacementData b, int epsilon, double angleEpsilon)
    {
        if (MathUtilities.AreClose(a.Location, b.Location, epsilon) &&
            (a.Placement == b.Placement) &&
            (MathUtilities.AreCloseNormalizedAngle(MathUtilities.NormalizeAngle(a.Rotation, 360),
                MathUtilities.NormalizeAngle(b.Rotation, 360), angleEpsilon, 360)))
        {
            return true;
        }

        return false;
    }

    public bool IsUseInnerBodyTransformationForBoardComponent(BoardComponent boardComponent,
        bool ignorePresenceOnBoard = true)
    {
        // Any null link in the ComponentType → BodyShape → ModelData chain counts as false. A
        // component assigned to the board counts only when ignorePresenceOnBoard is false.
        return (boardComponent.ComponentType?.BodyShape?.ModelData?.IsEcadProvidesRaw3dModel ?? false) ||
               boardComponent.IsMcadUsesOwn3dBody || (!ignorePresenceOnBoard && (boardComponent.Component != null));
    }


    /// <summary>
    /// Arcs and circles pass through unchanged, polylines are thinned, and complex shapes are
    /// rebuilt from their simplified children. Any other type throws.
    /// </summary>
    public GeometricShape SimplifyShape(GeometricShape shape)
    {
        switch (shape.ShapeType)
        {
            case GeometricShapeType.Arc:
            case GeometricShapeType.Circle:
                return shape;
            case GeometricShapeType.Polyline:
                {
                    return SimplifyPolyline((PolylineShape)shape);
                }
            case GeometricShapeType.Complex:
                {
                    return new ComplexShape { Shapes = ((ComplexShape)shape).Shapes.Select(x => SimplifyShape(x)).ToArray() };
                }
            default:
                throw new Exception();
        }
    }


    /// <summary>
    /// Keeps the first point, then each point lying more than 0.05 mm from the last kept point.
    /// Because the comparison is against the last kept point and not the previous input point,
    /// points 0.02 mm apart keep only every third: 0, 0.06, 0.12 and so on. An empty polyline stays
    /// empty.
    /// </summary>
    public PolylineShape SimplifyPolyline(PolylineShape polyline)
    {
        var points = polyline.Points;
        var ret = new List<BoardPoint>(points.Length);
        BoardPoint? prev = null;
        for (int i = 0; i < points.Length; ++i)
        {
            var p = points[i];
            var de = measurementUnitsService.CoordToMMs(p.X);
            var df = measurementUnitsService.CoordToMMs(p.Y);
            double dg = 0;
            double dh = 0;
            if (prev.HasValue)
            {
                dg = measurementUnitsService.CoordToMMs(prev.Value.X);
                dh = measurementUnitsService.CoordToMMs(prev.Value.Y);
            }

            // On the first point, dg and dh stay 0, but the !prev.HasValue test keeps that point
            // regardless of distance.
            if (!prev.HasValue ||
                MathUtilities.GetDistanceBetweenPoints(de, df, dg, dh) > 0.05)
            {
                ret.Add(p);
                prev = p;
            }
        }

        return new PolylineShape { Points = ret.ToArray() };
    }


    /// <summary>
    /// The same thinning as the overload above, but the threshold epsilon is in raw board units,
    /// with no millimetre conversion.
    /// </summary>
    public PolylineShape SimplifyPolyline(PolylineShape polyline, int epsilon)
    {
        var points = polyline.Points;
        var ret = new List<BoardPoint>(points.Length);
        BoardPoint? prev = null;
        for (int i = 0; i < points.Length; ++i)
        {
            var p = points[i];
            int px = 0, py = 0;
            if (prev.HasValue) 
            {
                px = prev.Value.X;
                py = prev.Value.Y;
            }
            if (!prev.HasValue ||
                MathUtilities.GetDistanceBetweenPoints(p.X, p.Y, px, py) > epsilon)
            {
                ret.Add(p);
                prev = p;
            }
        }

        return new PolylineShape { Points = ret.ToArray() };
    }

    public void ApplyCoordinateSystemTranslation(BoardComponent component, BoardPoint translation)
    {
        var newX = component.Location.X + translation.X;
        var newY = component.Location.Y + translation.Y;
        component.Location = new BoardPoint(newX, newY);
    }

    /// <summary>
    /// Shifts every positioned element of the design by the same offset. The outline, board areas,
    /// split lines, bending lines and regions are skipped when null. ComponentTypes, Holes, Cutouts
    /// and Vias are iterated directly, so they must not be null.
    /// </summary>
    public void ApplyCoordinateSystemTranslation(IDesignData board, BoardPoint translation)
    {
        if (translation.X == 0 && translation.Y == 0) return;
        if (board.BoardOutline != null)
            board.BoardOutline.Translate(translation.X, translation.Y);
        foreach (BoardComponentType type in board.ComponentTypes)
        {
            foreach (BoardComponent component in type.Components)
            {
                ApplyCoordinateSystemTranslation(component, translation);
            }
        }
        if (board.BoardAreas != null)
        {
            foreach (var item in board.BoardAreas)
            {
                item.Shape.Translate(translation.X, translation.Y);
            }
        }
        foreach (BoardHole hole in board.Holes)
        {
            hole.Location = BoardPoint.Translate(hole.Location, translation.X, translation.Y);
        }
        foreach (BoardCutout cutout in board.Cutouts)
        {
            cutout.Shape.Translate(translation.X, translation.Y);
        }
        foreach (BoardVia via in board.Vias)
        {
            via.Location = BoardPoint.Translate(via.Location, translation.X, translation.Y);
        }

        if (board.BoardSplitLines != null)
        {
            foreach (var line in board.BoardSplitLines)
            {
                line.Translate(translation);
            }
        }

        if (board.BoardBendingLines != null)
        {
            foreach (var line in board.BoardBendingLines)
                line.Translate(translation);
        }
        
        if (board.BoardRegions != null)
        {
            foreach (KeyValuePair<string, BoardRegion> entry in board.BoardRegions)
                entry.Value.Translate(translation);
        }
    }

    /// <summary>
    /// Rounds each tuple coordinate to the nearest integer; Math.Round rounds ties to even.
    /// </summary>
    private BoardPoint MakeBoardPoint(Tuple<double, double> src)
    {
        return new BoardPoint()
        {
            X = (int)Math.Round(src.Item1),
            Y = (int)Math.Round(src.Item2)
        };
    }

    /// <summary>
    /// Non-precise boxes: arcs, and arcs inside complex shapes, get the box of their full circle.
    /// </summary>
    public BoardRect GetShapeBoundingBox(GeometricShape shape)
    {
        return GetShapeBoundingBox2(shape, false);
    }

    /// <summary>
    /// Parabolas are boxed by their endpoints only. Types without a case, such as Circle-free
    /// complex variants, throw.
    /// </summary>
    public BoardRect GetShapeBoundingBox2(GeometricShape shape, bool precise)
    {
        switch (shape.ShapeType)
        {
            case GeometricShapeType.Polyline:
                {
                    var polyline = (PolylineShape)shape;
                    return GetPolylineBoundingBox(polyline);
                }
            case GeometricShapeType.Arc:
                {
                    var arc = (ArcShape)shape;
                    return GetArcBoundingBox(arc, precise);
                }
            case GeometricShapeType.Circle:
                {
                    var circle = (CircleShape)shape;
                    return GetCircleBoundingBox(circle);
                }
            case GeometricShapeType.Complex:
                {
                    var complex = (ComplexShape)shape;
                    return GetComplexShapeBoundingBox(complex, precise);
                }
            case GeometricShapeType.BSpline:
                {
                    var bspline = (BSplineShape)shape;
                    return GetBSplineBoundingBox(bspline, precise);
                }
            case GeometricShapeType.Ellipse:
                {
                    var ellipse = (EllipseShape)shape;
                    return GetEllipseBoundingBox(ellipse, precise);
                }
            case GeometricShapeType.EllipticalArc:
                {
                    var arc = (EllipticalArcShape)shape;
                    return GetEllipticalArcBoundingBox(arc, precise);
                }
            case GeometricShapeType.Parabola:
                {
                    var parabola = (ParabolaShape)shape;
                    return GetParabolaBoundingBox(parabola, precise);
                }
            case GeometricShapeType.ArcSimple:
                {
                    var arc = (SimpleArcShape)shape;
                    return GetArcSimpleBoundingBox(arc, precise);
                }
            default:
                throw new Exception();
        }
    }

    /// <summary>
    /// Converts the centre-based arc into an ArcShape through DoubleArc, using the large-arc flag
    /// derived from its endpoints, centre and direction, and then boxes it like a regular arc.
    /// </summary>
    private BoardRect GetArcSimpleBoundingBox(SimpleArcShape shape, bool precise)
    {
        var large = ArcUtils.GetIsLargeArc(shape.StartPoint, shape.EndPoint, shape.Center, shape.Clockwise);
        var arc = new DoubleArc(shape.StartPoint, shape.EndPoint, shape.Radius, large, shape.Clockwise).ToArcShape();
        return GetArcBoundingBox(arc, precise);
    }

    private BoardRect GetParabolaBoundingBox(ParabolaShape shape, bool precise)
    {
        return GetPointsBoundingBox(new[] { shape.StartPoint, shape.EndPoint }.ToList());
    }

    private BoardRect GetEllipticalArcBoundingBox(EllipticalArcShape shape, bool precise)
    {
        return GetPointsBoundingBox(GetEllipticalArcOutlinePoints(shape).ToList());
    }

    private BoardRect GetEllipseBoundingBox(EllipseShape shape, bool precise)
    {
        return GetPointsBoundingBox(GetEllipseOutlinePoints(shape).ToList());
    }

    private BoardRect GetBSplineBoundingBox(BSplineShape shape, bool precise)
    {
        return GetPointsBoundingBox(GetBSplineOutlinePoints(shape).ToList());
    }

    private BoardRect GetComplexShapeBoundingBox(ComplexShape shape, bool precise)
    {
        return GetRectsBoundingBox(shape.Shapes.Select(x => GetShapeBoundingBox2(x, precise)).ToArray());
    }

    /// <summary>
    /// Collects the two opposite corners of every rectangle and boxes them. An empty array gives a
    /// zero-size rectangle at the origin.
    /// </summary>
    public BoardRect GetRectsBoundingBox(BoardRect[] rects)
    {
        var points = new List<BoardPoint>();
        foreach (var rect in rects)
        {
            points.Add(rect.Location);
            points.Add(new(rect.Location.X + rect.Size.X, rect.Location.Y + rect.Size.Y));
        }
        return GetPointsBoundingBox(points);
    }

    /// <summary>
    /// Returns the box as a location (minimum corner) plus a size (maximum minus minimum). With no
    /// points, every bound is 0.
    /// </summary>
    private BoardRect GetPointsBoundingBox(List<BoardPoint> points)
    {
        var any = points.Any();
        int left = any ? points.Min(p => p.X) : 0;
        int top = any ? points.Min(p => p.Y) : 0;
        int right = any ? points.Max(p => p.X) : 0;
        int bottom = any ? points.Max(p => p.Y) : 0;

        return new BoardRect(new BoardPoint(left, top), new BoardPoint(right - left, bottom - top));
    }

    private BoardRect GetPolylineBoundingBox(PolylineShape shape)
    {
        return GetPointsBoundingBox(shape.Points.ToList());
    }

    private BoardRect GetCircleBoundingBox(CircleShape shape)
    {
        var size = shape.Diameter;
        var halfSize = size / 2;
        return new BoardRect(new BoardPoint(shape.Center.X - halfSize, shape.Center.Y - halfSize),
            new BoardPoint(size, size));
    }

    /// <summary>
    /// The precise mode walks the circle in 0.1° steps from the start angle, in the arc's
    /// direction, until it comes within 0.2° of the end. It wraps across 0/360 and keeps the
    /// extremes, truncated to int. For example, 0°→90° counterclockwise visits about 900 angles.
    /// </summary>
    private BoardRect GetArcBoundingBox(ArcShape shape, bool precise)
    {
        if (precise)
        {
            var start_angle = shape.StartAngle;
            var end_angle = shape.EndAngle;
            // Negative angles are moved into 0..360 so that the distance test against end_angle
            // compares like ranges.
            if (start_angle < 0)
                start_angle = 360 + start_angle;
            if (end_angle < 0)
                end_angle = 360 + end_angle;

            int left = int.MaxValue;
            int top = int.MaxValue;
            int right = int.MinValue;
            int bottom = int.MinValue;
            var step = shape.Clockwise ? -0.1 : 0.1;
            double i = start_angle;
            // An arc whose ends are within 0.2° of each other is boxed by its two endpoints only.
            if (Math.Abs(i - end_angle) <= 0.2)
                return GetPolylineBoundingBox(new PolylineShape { Points = new[] { shape.StartPoint, shape.EndPoint } });

            while (Math.Abs(i - end_angle) > 0.2)
            {
                var px = shape.Radius * Math.Cos(i * Math.PI / 180);
                var py = shape.Radius * Math.Sin(i * Math.PI / 180);

                left = (int)(shape.Center.X + px < left ? shape.Center.X + px : left);
                top = (int)(shape.Center.Y + py < top ? shape.Center.Y + py : top);
                right = (int)(shape.Center.X + px > right ? shape.Center.X + px : right);
                bottom = (int)(shape.Center.Y + py > bottom ? shape.Center.Y + py : bottom);
                i += step;
                if (i < 0)
                    i += 360;
                if (i > 360)
                    i -= 360;
            }

            return new BoardRect(new(left, top), new(right - left, bottom - top));
        }

        // The non-precise box is the full circle's box, which always contains the arc.
        return GetCircleBoundingBox(new CircleShape(){Center = shape.Center, Diameter = shape.Radius * 2});
    }
    /// <summary>
    /// Merges each run of consecutive polylines into the first polyline of the run, by replacing
    /// its Points in place. When two joined points lie within 10 units, the duplicate join point is
    /// dropped. Non-polyline shapes are kept as they are. With one shape or none, the input array
    /// is returned unchanged.
    /// </summary>
    public GeometricShape[] NormalizeShapeChain(GeometricShape[] shapes)
    {
        if (shapes.Length <= 1)
            return shapes;

        var ret = new List<GeometricShape>();
        PolylineShape toMerge = null;

        int shapeIx = 0;
        foreach (var shape in shapes)
        {
            try
            {
                // toMerge is the polyline that opened the current run. Any non-polyline shape ends
                // the run.
                if (shape is PolylineShape polyline)
                {
                    if (toMerge != null)
                    {
                        var merged = new List<BoardPoint>(toMerge.Points);
                        // If the previous end and the next start are within 10 units, the next
                        // polyline's first point is skipped, so the joint is not doubled.
                        var pntsToMerge = MathUtilities.AreClose(merged.Last(), polyline.Points.First(), CircularStepAngle) ? 
                            polyline.Points.Skip(1) : polyline.Points;
                        merged.AddRange(pntsToMerge);
                        toMerge.Points = merged.ToArray();
                        // Skipping the Add leaves the merged polyline out of the result. The
                        // finally block still advances shapeIx.
                        continue;
                    }

                    toMerge = polyline;

                    // Only the polyline that opens a run checks the shape right after it. If that
                    // shape is an ArcShape whose start lies more than 10 units from the polyline's
                    // end, the arc start is appended to bridge the gap.
                    if (shapeIx < shapes.Length - 1)
                    {
                        if (shapes[shapeIx + 1] is ArcShape arc)
                        {
                            // The arc start is recomputed from the centre, radius and StartAngle
                            // in degrees, truncated to int.
                            var arcStartPointX = (int)(arc.Center.X + arc.Radius * Math.Cos(MathUtilities.DegreesToRadians(arc.StartAngle)));
                            var arcStartPointY = (int)(arc.Center.Y + arc.Radius * Math.Sin(MathUtilities.DegreesToRadians(arc.StartAngle)));
                            var arcStartPoint = new BoardPoint(arcStartPointX, arcStartPointY);
                            if (!MathUtilities.AreClose(arcStartPoint, toMerge.Points.Last(), CircularStepAngle))
                            {
                                var merged = new List<BoardPoint>(toMerge.Points);
                                merged.Add(arcStartPoint);
                                toMerge.Points = merged.ToArray();
                            }
                        }
                    }
                }
                else
                {
                    toMerge = null;
                }

                ret.Add(shape);
            }
            finally
            {
                ++shapeIx;
            }
        }


        // Since the input has at least two shapes and the first shape is always added, ret is
        // never empty here.
        var firstAsPolyline = ret.First() as PolylineShape;
        var lastAsPolyline = ret.Last() as PolylineShape;
        // When a closed chain starts and ends with different polylines, the first polyline's
        // points are appended to the last one and the first is removed. The seam then becomes a
        // single polyline: [P1, arc, P2] becomes [arc, P2+P1].
        if (firstAsPolyline != null && lastAsPolyline != null && !ReferenceEquals(firstAsPolyline, lastAsPolyline))
        {
            var merged = new List<BoardPoint>(lastAsPolyline.Points);
            var pntsToMerge = MathUtilities.AreClose(merged.Last(), firstAsPolyline.Points.First(), CircularStepAngle) ? 
                firstAsPolyline.Points.Skip(1) : firstAsPolyline.Points;
            merged.AddRange(pntsToMerge);
            lastAsPolyline.Points = merged.ToArray();
            ret.Remove(firstAsPolyline);
        }

        return ret.ToArray();
    }
}
