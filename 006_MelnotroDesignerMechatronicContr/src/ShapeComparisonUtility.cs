/*
 * Decides whether two shapes are geometrically equal within an integer tolerance. The public Equal
 * first handles nulls, then compares both shapes as circles if ShapeUtils can convert both.
 * Otherwise it dispatches on ShapeType to a private comparer for that type. Arcs, elliptical arcs,
 * parabolas and B-splines are also accepted when they match the other shape traced backwards,
 * which DirectOrReversedEquals tests by reversing a clone. Polylines are compared after merging
 * close consecutive points, allowing reversal and, for closed ones, any starting vertex. Complex
 * shapes are first flattened into primitives. Further overloads compare BoardLine and SplitLine
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public static class ShapeComparisonUtility
    {
        private delegate bool PointListEquals(List<BoardPoint> a, List<BoardPoint> b, int epsilon);

        private delegate bool ShapesEquals(GeometricShape a, GeometricShape b, int epsilon);

        /// <summary>
        /// Default tolerance of the public Equal overloads for shapes and BoardLine. The arc case
        /// multiplies it by four.
        /// </summary>
        public const int ShapeTolerance = 100;

        /// <summary>
        /// Default tolerance of the SplitLine overload.
        /// </summary>
        public const int SplitLineComparisonTolerance = 5000;

        public const int BendingLineComparisonTolerance = 2000;

        /// <summary>
        /// Used for comparison of board points for polylines and complex shapes
        /// </summary>
        public const int ClosePointsTolerance = 5;

        public const int EpsilonComparisonConstant = 20;

        private static bool Equal(int a, int b, int epsilon)
        {
            return MathUtilities.AreClose(a, b, epsilon);
        }

        private static bool Equal(BoardPoint a, BoardPoint b, int epsilon)
        {
            return MathUtilities.AreClose(a, b, epsilon);
        }

        private static bool Equal(double a, double b, double epsilon)
        {
            return MathUtilities.AreClose(a, b, epsilon);
        }

        /// <summary>
        /// Each point is compared with the last point kept, not with its original neighbour, so a
        /// run of close points collapses to the first one of the run. An empty list gives an empty
        /// list.
        /// </summary>
        private static List<BoardPoint> RemoveOverlappingPoints(List<BoardPoint> points, int epsilon = ClosePointsTolerance)
        {
            List<BoardPoint> cleanedPointList = new List<BoardPoint>(points.Count);

            for (int i = 0; i < points.Count; i++)
            {
                BoardPoint point = points[i];
                if (cleanedPointList.Count <= 0 || !Equal(cleanedPointList.Last(), point, epsilon))
                {
                    cleanedPointList.Add(point);
                }
            }

            return cleanedPointList;
        }

        private static bool PointListDirectEquals(List<BoardPoint> a, List<BoardPoint> b, int epsilon)
        {
            if (a.Count != b.Count)
            {
                return false;
            }

            for (int i = 0; i < a.Count; i++)
            {
                if (!Equal(a[i], b[i], epsilon))
                {
                    return false;
                }
            }

            return true;
        }

        private static bool DoubleListDirectEquals(List<double> a, List<double> b, double epsilon)
        {
            if (a.Count != b.Count)
            {
                return false;
            }

            for (int i = 0; i < a.Count; i++)
            {
                if (!Equal(a[i], b[i], epsilon))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Tries every cyclic shift k of b against a. For count 3 and k = 1 the pairs are a0-b1,
        /// a1-b2 and a2-b0. Two empty lists return false because no shift is tried.
        /// </summary>
        private static bool PointListCircularEquals(List<BoardPoint> a, List<BoardPoint> b, int epsilon)
        {
            if (a.Count != b.Count)
            {
                return false;
            }

            int count = b.Count;
            for (int k = 0; k < count; k++)
            {
                bool listEquals = true;
                for (int i = 0; i < count; i++)
                {
                    int j = (i + k) % count;

                    listEquals &= Equal(a[i], b[j], epsilon);
                }

                if (listEquals)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reverses a clone so that b is not changed. The B-spline clone gets new arrays, so the
        /// in-place Reverse there stays on the copy.
        /// </summary>
        private static bool DirectOrReversedEquals(ShapesEquals strictEquals, GeometricShape a, GeometricShape b, int epsilon)
        {
            if (strictEquals(a, b, epsilon))
            {
                return true;
            }

            var reversedShapeB = b.Clone();
            reversedShapeB.Reverse();

            if (strictEquals(a, reversedShapeB, epsilon))
            {
                return true;
            }

            return false;
        }

        private static bool CircleEquals(GeometricShape a, GeometricShape b, int epsilon)
        {
            var shapeA = (CircleShape)a;
            var shapeB = (CircleShape)b;

            if (!Equal(shapeA.Diameter, shapeB.Diameter, epsilon))
            {
                return false;
            }

            var centerA = shapeA.Center;
            var centerB = shapeB.Center;

            if (!centerA.IsCloseTo(centerB, epsilon))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Direction must match here. An arc traced the other way is caught through the reversed
        /// pass in ArcEquals, which flips Clockwise and swaps the endpoints.
        /// </summary>
        private static bool ArcEqualsDirect(GeometricShape a, GeometricShape b, int epsilon)
        {
            var shapeA = (ArcShape)a;
            var shapeB = (ArcShape)b;

            if (shapeA.Clockwise != shapeB.Clockwise)
            {
                return false;
            }

            if (!Equal(shapeA.Radius, shapeB.Radius, epsilon))
            {
                return false;
            }

            if (!Equal(shapeA.GetStartPoint(), shapeB.GetStartPoint(), epsilon))
            {
                return false;
            }

            if (!Equal(shapeA.GetEndPoint(), shapeB.GetEndPoint(), epsilon))
            {
                return false;
            }

            return true;
        }

        private static bool ArcEquals(GeometricShape a, GeometricShape b, int epsilon)
        {
            return DirectOrReversedEquals(ArcEqualsDirect, a, b, epsilon);
        }

        /// <summary>
        /// An axis point and its reflection through the center lie on the same axis. The one with
        /// the smaller X, or the smaller Y when X is equal, is kept as the canonical one. With
        /// center (0,0), the point (10,5) becomes (-10,-5).
        /// </summary>
        private static BoardPoint EllipsePointForComparison(BoardPoint point, BoardPoint center)
        {
            if (point.X < center.X || point.X == center.X && point.Y < center.Y)
            {
                return point;
            }

            return new BoardPoint
            {
                X = center.X - (point.X - center.X),
                Y = center.Y - (point.Y - center.Y),
            };
        }

        /// <summary>
        /// Builds an ellipse from the arc's center and axis points so that elliptical arcs can
        /// reuse EllipseEquals for their underlying curve.
        /// </summary>
        private static EllipseShape GetEllipse(EllipticalArcShape arc)
        {
            var ellipse = new EllipseShape
            {
                Center = arc.Center,
                MajorAxisPoint = arc.MajorAxisPoint,
                MinorAxisPoint = arc.MinorAxisPoint
            };

            return ellipse;
        }

        private static bool EllipseEquals(GeometricShape a, GeometricShape b, int epsilon)
        {
            var ellipseA = (EllipseShape)a;
            var ellipseB = (EllipseShape)b;

            if (!Equal(ellipseA.Center, ellipseB.Center, epsilon))
            {
                return false;
            }

            var majorAxisA = EllipsePointForComparison(ellipseA.MajorAxisPoint, ellipseA.Center);
            var majorAxisB = EllipsePointForComparison(ellipseB.MajorAxisPoint, ellipseB.Center);
            if (!Equal(majorAxisA, majorAxisB, epsilon))
            {
                return false;
            }

            var minorAxisA = EllipsePointForComparison(ellipseA.MinorAxisPoint, ellipseA.Center);
            var minorAxisB = EllipsePointForComparison(ellipseB.MinorAxisPoint, ellipseB.Center);
            if (!Equal(minorAxisA, minorAxisB, epsilon))
            {
                return false;
            }

            return true;
        }

        private static bool EllipticalArcEqualsDirect(GeometricShape a, GeometricShape b, int epsilon)
        {
            var shapeA = (EllipticalArcShape)a;
            var shapeB = (EllipticalArcShape)b;

            if (shapeA.Clockwise != shapeB.Clockwise)
            {
                return false;
            }

            if (!EllipseEquals(GetEllipse(shapeA), GetEllipse(shapeB), epsilon))
            {
                return false;
            }

            if (!Equal(shapeA.StartPoint, shapeB.StartPoint, epsilon))
            {
                return false;
            }

            if (!Equal(shapeA.EndPoint, shapeB.EndPoint, epsilon))
            {
                return false;
            }

            return true;
        }

        private static bool ParabolaEqualsDirect(GeometricShape a, GeometricShape b, int epsilon)
        {
            var shapeA = (ParabolaShape)a;
            var shapeB = (ParabolaShape)b;

            if (!Equal(shapeA.StartPoint, shapeB.StartPoint, epsilon))
            {
                return false;
            }

            if (!Equal(shapeA.EndPoint, shapeB.EndPoint, epsilon))
            {
                return false;
            }

            if (!Equal(shapeA.Apex, shapeB.Apex, epsilon))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns (minX, minY, maxX, maxY) of the control points, which is the order
        /// GetSplineScale reads.
        /// </summary>
        private static Tuple<double, double, double, double> GetSplineBoundingBox(BSplineShape spline)
        {
            double minX = double.MaxValue;
            double maxX = double.MinValue;
            double minY = double.MaxValue;
            double maxY = double.MinValue;

            foreach (var point in spline.ControlPoints)
            {
                minX = Math.Min(point.X, minX);
                maxX = Math.Max(point.X, maxX);
                minY = Math.Min(point.Y, minY);
                maxY = Math.Max(point.Y, maxY);
            }

            return Tuple.Create(minX, minY, maxX, maxY);
        }

        /// <summary>
        /// Size of the spline as the larger side of its control point box.
        /// </summary>
        private static double GetSplineScale(BSplineShape spline)
        {
            var bbox = GetSplineBoundingBox(spline);
            var width = Math.Abs(bbox.Item1 - bbox.Item3);
            var heigth = Math.Abs(bbox.Item2 - bbox.Item4);
            return Math.Max(width, heigth);
        }

        private static bool BSplineEqualsDirect(GeometricShape a, GeometricShape b, int epsilon)
        {
            var shapeA = (BSplineShape)a;
            var shapeB = (BSplineShape)b;

            if (shapeA.Order != shapeB.Order)
            {
                return false;
            }

            if (shapeA.Closed != shapeB.Closed)
            {
                return false;
            }

            if (!Equal(shapeA.StartPoint, shapeB.StartPoint, epsilon))
            {
                return false;
            }

            if (!Equal(shapeA.EndPoint, shapeB.EndPoint, epsilon))
            {
                return false;
            }

            var controlPointsA = new List<BoardPoint>(shapeA.ControlPoints);
            var controlPointsB = new List<BoardPoint>(shapeB.ControlPoints);
            if (!PointListDirectEquals(controlPointsA, controlPointsB, epsilon))
            {
                return false;
            }

            // Knots are in parameter units, not board units, so the point tolerance is divided by
            // the size of the larger spline. For example, epsilon 100 on a 20000-wide box allows a
            // knot difference of 0.005.
            var scaleA = GetSplineScale(shapeA);
            var scaleB = GetSplineScale(shapeB);
            var scaleMax = Math.Max(scaleA, scaleB);
            var epsilonKnot = epsilon / scaleMax;

            var knotsA = new List<double>(shapeA.Knots);
            var knotsB = new List<double>(shapeB.Knots);

            if (!DoubleListDirectEquals(knotsA, knotsB, epsilonKnot))
            {
                return false;
            }

            return true;
        }

        private static bool EllipticalArcEquals(GeometricShape a, GeometricShape b, int epsilon)
        {
            return DirectOrReversedEquals(EllipticalArcEqualsDirect, a, b, epsilon);
        }

        private static bool ParabolaEquals(GeometricShape a, GeometricShape b, int epsilon)
        {
            return DirectOrReversedEquals(ParabolaEqualsDirect, a, b, epsilon);
        }

        private static bool BSplineEquals(GeometricShape a, GeometricShape b, int epsilon)
        {
            return DirectOrReversedEquals(BSplineEqualsDirect, a, b, epsilon);
        }

        private static bool PolylineEquals(GeometricShape a, GeometricShape b, int epsilon)
        {
            // Near-duplicate points are merged with ClosePointsTolerance, not with epsilon, before
            // the polyline counts are compared.
            var pointsA = RemoveOverlappingPoints(((PolylineShape)a).Points.ToList());
            var pointsB = RemoveOverlappingPoints(((PolylineShape)b).Points.ToList());

            // A polyline counts as closed when its first and last points are exactly equal after
            // cleanup. A closed polyline cannot match an open one.
            var closedA = pointsA.First() == pointsA.Last();
            var closedB = pointsB.First() == pointsB.Last();

            if (closedA ^ closedB)
            {
                return false;
            }

            PointListEquals equalsPoint = null;

            if (closedA && closedB)
            {
                // The repeated closing point is removed so that circular matching sees each vertex
                // once.
                pointsA.RemoveAt(pointsA.Count - 1);
                pointsB.RemoveAt(pointsB.Count - 1);

                equalsPoint = PointListCircularEquals;
            }
            else
            {
                equalsPoint = PointListDirectEquals;
            }

            if (equalsPoint(pointsA, pointsB, epsilon))
            {
                return true;
            }

            // Only a is reversed, which covers the opposite direction for both open and closed
            // polylines.
            pointsA.Reverse();
            if (equalsPoint(pointsA, pointsB, epsilon))
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// Flattens nested complex shapes recursively and splits each polyline into two-point
        /// segments, so n points give n-1 segments and a single point gives none. Other shapes are
        /// added as they are, without copying.
        /// </summary>
        public static GeometricShape[] SplitShapeToPrimitives(IEnumerable<GeometricShape> sourceShapes)
        {
            List<GeometricShape> shapes = new List<GeometricShape>();

            foreach (GeometricShape shape in sourceShapes)
            {
                switch (shape.ShapeType)
                {
                    case GeometricShapeType.Complex:
                        {
                            var complexShape = shape as ComplexShape;
                            shapes.AddRange(SplitShapeToPrimitives(complexShape.Shapes));
                        }
                        break;
                    case GeometricShapeType.Polyline:
                        {
                            var polylineShape = shape as PolylineShape;
                            for (var i = 1; i < polylineShape.Points.Length; i++)
                            {
                                var splittedPolyline = new PolylineShape
                                {
                                    Points = new[] { polylineShape.Points[i - 1], polylineShape.Points[i] }
                                };
                                shapes.Add(splittedPolyline);
                            }
                        }
                        break;
                    default:
                        shapes.Add(shape);
                        break;
                }
            }

            return shapes.ToArray();
        }

        private static bool ComplexEquals(GeometricShape a, GeometricShape b, IDesignShapeService shapeService, int epsilon)
        {
            // Flattening lets a complex shape match another built from differently grouped pieces
            // or polylines.
            var aClean = SplitShapeToPrimitives((a as ComplexShape).Shapes);
            var bClean = SplitShapeToPrimitives((b as ComplexShape).Shapes);

            // The count check is skipped when a has no primitives. The loop below then has nothing
            // to test, so the result is true.
            if (aClean.Length != 0 && aClean.Length != bClean.Length)
            {
                return false;
            }

            // Each primitive of a needs some equal primitive in b. Matches are not one-to-one, so
            // several primitives of a may match the same one in b.
            foreach (var shapeA in aClean)
            {
                if (!bClean.Any(shapeB => Equal(shapeA, shapeB, shapeService, epsilon)))
                {
                    return false;
                }
            }

            return true;
        }

        public static bool Equal(GeometricShape a, GeometricShape b, IDesignShapeService shapeService = null, int epsilon = ShapeTolerance)
        {
            // Exactly one argument is null.
            if (((a == null) || (b == null)) && a != b)
            {
                return false;
            }

            // Both Null, so equal
            if ((a == null) && (b == null))
            {
                return true;
            }

            CircleShape circleA;
            CircleShape circleB;
            // Circle conversion is tried before the type check, so two shapes that both convert
            // are compared as circles even when their ShapeType values differ.
            if (ShapeUtils.TryConvertToCircle(a, out circleA) &&
                ShapeUtils.TryConvertToCircle(b, out circleB))
            {
                return CircleEquals(circleA, circleB, epsilon);
            }

            if (a.ShapeType != b.ShapeType)
            {
                // When only one side is complex, the other side is wrapped in a one-element
                // complex shape so that ComplexEquals can compare a group against a single shape.
                if (a.ShapeType == GeometricShapeType.Complex)
                {
                    var shapes = new ComplexShape();
                    shapes.Shapes = new[] { b };
                    b = shapes;
                }
                else if (b.ShapeType == GeometricShapeType.Complex)
                {
                    var shapes = new ComplexShape();
                    shapes.Shapes = new[] { a };
                    a = shapes;
                }
                else
                {
                    return false;
                }
            }

            switch (a.ShapeType)
            {
                case GeometricShapeType.Arc:
                    // Arcs get four times the tolerance: the default of 100 becomes 400 for radius
                    // and endpoints.
                    return ArcEquals(a, b, epsilon * 4);
                case GeometricShapeType.BSpline:
                    return BSplineEquals(a, b, epsilon);
                case GeometricShapeType.Circle:
                    return CircleEquals(a, b, epsilon);
                case GeometricShapeType.Ellipse:
                    return EllipseEquals(a, b, epsilon);
                case GeometricShapeType.EllipticalArc:
                    return EllipticalArcEquals(a, b, epsilon);
                case GeometricShapeType.Parabola:
                    return ParabolaEquals(a, b, epsilon);
                case GeometricShapeType.Polyline:
                    return PolylineEquals(a, b, epsilon);
                case GeometricShapeType.Complex:
                    return ComplexEquals(a, b, shapeService, epsilon);
                // Types without a case here, such as ArcSimple, give false once they reach the
                // switch.
                default:
                    return false;
            }
        }

        public static bool Equal(BoardLine a, BoardLine b, int epsilon = ShapeTolerance)
        {
            // Each line becomes a two-point polyline, so lines with swapped endpoints also compare
            // equal.
            PolylineShape shapeA = new PolylineShape()
            {
                Points = new[] { a.StartPoint, a.EndPoint }
            };

            PolylineShape shapeB = new PolylineShape()
            {
                Points = new[] { b.StartPoint, b.EndPoint }
            };

            return PolylineEquals(shapeA, shapeB, epsilon);
        }

        public static bool Equal(SplitLine a, SplitLine b, int epsilon = SplitLineComparisonTolerance)
        {
            if (Equal(a.StartPoint, b.StartPoint, epsilon) && Equal(a.EndPoint, b.EndPoint, epsilon) &&
                a.LeftRegionName == b.LeftRegionName && a.RightRegionName == b.RightRegionName)
            {
                return true;
            }
            else if (Equal(a.StartPoint, b.EndPoint, epsilon) && Equal(a.EndPoint, b.StartPoint, epsilon) &&
                     a.LeftRegionName == b.RightRegionName && a.RightRegionName == b.LeftRegionName)
            {
                return true;
            }

            return false;
        }
    }
}
