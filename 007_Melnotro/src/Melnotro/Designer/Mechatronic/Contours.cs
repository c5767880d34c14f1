/*
 * Converts geometric shapes into integer-coordinate polygon outlines and runs Clipper boolean
 * operations on them, keeping each result as a list of Contour sub-contours. Shapes enter through
 * the GeometricShape constructor, which flattens every supported shape into one Contour. Clip
 * feeds the sub-contours' point lists to a Clipper as subject and clip paths, and the solution
 * paths come back through the List<List<IntPoint>> constructor. Most queries (emptiness, contact,
 * bounding boxes, perimeter, inflation) loop over SubContours and pass the call to each Contour.
 * IsPointInside and IsEquals combine the per-contour answers themselves.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Core;
using ClipperLib;
using System;
using System.Collections.Generic;

namespace Melnotro.Designer.Mechatronic
{
    public class Contours
    {
        /// <summary>
        /// Each entry is one closed outline, and the list can hold nested outlines; IsPointInside
        /// counts how many of them enclose a point.
        /// </summary>
        public List<Contour> SubContours { get; set; }

        /// <summary>
        /// Write-only: assigning it pushes the same value onto every current sub-contour, so
        /// contours added later do not get it.
        /// </summary>
        public object AdditionalData
        {
            set
            {
                foreach (var cont in SubContours)
                {
                    cont.AdditionalData = value;
                }
            }
        }

        /// <summary>
        /// contour1 is the subject and contour2 the clip path, both closed; with NonZero fill a
        /// self-overlapping outline counts as filled wherever its winding number is not zero. The
        /// solution paths become the sub-contours of a new Contours, and an empty solution gives
        /// one with no sub-contours.
        /// </summary>
        public static Contours Clip(Contour contour1, Contour contour2, ClipType function)
        {
            Clipper c = new Clipper();
            c.AddPath(contour1.Points, PolyType.ptSubject, true);
            c.AddPath(contour2.Points, PolyType.ptClip, true);
            List<List<IntPoint>> solution = new List<List<IntPoint>>();
            c.Execute(function, solution, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
            return new Contours(solution);
        }
        /// <summary>
        /// Every sub-contour of contour1 is added as a subject path, so the operation applies to
        /// their combined NonZero fill.
        /// </summary>
        public static Contours Clip(Contours contour1, Contour contour2, ClipType function)
        {
            Clipper c = new Clipper();
            c.AddPaths(contour1.AsList(), PolyType.ptSubject, true);
            c.AddPath(contour2.Points, PolyType.ptClip, true);
            List<List<IntPoint>> solution = new List<List<IntPoint>>();
            c.Execute(function, solution, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
            return new Contours(solution);
        }
        /// <summary>
        /// Each side is filled as a whole before the operation, e.g. intersecting two Contours of
        /// two squares each gives the overlap of the two unions.
        /// </summary>
        public static Contours Clip(Contours contour1, Contours contour2, ClipType function)
        {
            Clipper c = new Clipper();
            c.AddPaths(contour1.AsList(), PolyType.ptSubject, true);
            c.AddPaths(contour2.AsList(), PolyType.ptClip, true);
            List<List<IntPoint>> solution = new List<List<IntPoint>>();
            c.Execute(function, solution, PolyFillType.pftNonZero, PolyFillType.pftNonZero);
            return new Contours(solution);
        }

        /// <summary>
        /// True when every sub-contour's IsEmpty is true, including when there are none; stops at
        /// the first non-empty one.
        /// </summary>
        public bool IsEmpty()
        {
            foreach (var cont in SubContours)
            {
                if (!cont.IsEmpty())
                {
                    return false;
                }
            }
            return true;
        }

        public List<ContourBBox> GetBBoxes()
        {
            var bboxList = new List<ContourBBox>(SubContours.Count);

            foreach (var cont in SubContours)
            {
                var bbox = cont.GetBBox();
                // Sub-contours whose GetBBox returns null are skipped, so the list can be shorter
                // than SubContours and its indexes need not match.
                if (bbox != null)
                {
                    bboxList.Add(bbox);
                }
            }

            return bboxList;
        }

        public bool IsContacts(IntPoint pnt1, IntPoint pnt2)
        {
            foreach (var cont in SubContours)
            {
                if (cont.IsContacts(pnt1, pnt2))
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsContacts(IntPoint pnt)
        {
            foreach (var cont in SubContours)
            {
                if (cont.IsContacts(pnt))
                {
                    return true;
                }
            }
            return false;
        }

        public Contours()
        {
            SubContours = new List<Contour>();
        }

        /// <summary>
        /// The list itself is copied, so later adds or removes on the caller's list don't affect
        /// this object, but the Contour instances are shared.
        /// </summary>
        public Contours(List<Contour> subContours)
        {
            SubContours = new List<Contour>(subContours);
        }

        /// <summary>
        /// Convert Shape to Contour
        /// </summary>
        public Contours(GeometricShape fromShape)
        {
            // All shapes go into this one contour in order, so the parts of a complex shape become
            // one joined outline rather than separate sub-contours.
            SubContours = new List<Contour>();
            var contour = new Contour();
            SubContours.Add(contour);

            // Wrapping a single shape as a one-item ComplexShape lets the loop below treat one
            // shape and a group of shapes the same way.
            ComplexShape workShape;
            if (GeometricShapeType.Complex == fromShape.ShapeType)
            {
                workShape = fromShape as ComplexShape;
            }
            else
            {
                workShape = new ComplexShape { Shapes = new[] { fromShape } };
            }

            foreach (var item in workShape.Shapes)
            {
                // Shape types not listed here are skipped without adding points.
                switch (item.ShapeType)
                {
                    case GeometricShapeType.Polyline:
                        {
                            var shape = item as PolylineShape;
                            foreach (var pnt in shape.Points)
                            {
                                // The cast drops the fractional part toward zero, e.g. X = 12.9
                                // becomes 12 and -12.9 becomes -12.
                                contour.TryToAddPoint(new IntPoint((long)pnt.X, (long)pnt.Y));
                            }
                        }
                        break;
                    case GeometricShapeType.Arc:
                        {
                            var shape = item as ArcShape;
                            double delta = shape.WalkAngle;
                            // The step count grows with WalkAngle times Radius and is at least 2:
                            // a product of 9e7 gives (int)(10.001) = 10 steps, while anything
                            // below 1.8e7 stays at 2. Adding 0.001 before truncation lifts a value
                            // such as 9.9999999 to 10.
                            int stepNumber = Math.Max(2, (int)((0.001 + Math.Abs(delta) * shape.Radius * 0.000000111111111111)));
                            delta = delta / stepNumber;
                            // The loop runs stepNumber + 1 times so both the start and the end
                            // angle are sampled; 10 steps give 11 points WalkAngle / 10 apart, and
                            // a negative WalkAngle walks the arc backwards.
                            for (int i = 0; i <= stepNumber; i++)
                            {
                                var pnt = shape.Evaluate(shape.StartAngle + (delta * i));
                                contour.TryToAddPoint(new IntPoint((long)pnt.X, (long)pnt.Y));
                            }
                        }
                        break;
                    case GeometricShapeType.Circle:
                        {
                            var shape = item as CircleShape;
                            foreach (var pnt in BoardGeometryService.GetCircleOutlinePoints(shape))
                            {
                                contour.TryToAddPoint(new IntPoint((long)pnt.X, (long)pnt.Y));
                            }
                        }
                        break;
                    case GeometricShapeType.Ellipse:
                        {
                            var shape = item as EllipseShape;
                            foreach (var pnt in BoardGeometryService.GetEllipseOutlinePoints(shape))
                            {
                                contour.TryToAddPoint(new IntPoint((long)pnt.X, (long)pnt.Y));
                            }
                        }
                        break;
                    case GeometricShapeType.EllipticalArc:
                        {
                            var shape = item as EllipticalArcShape;
                            foreach (var pnt in BoardGeometryService.GetEllipticalArcOutlinePoints(shape))
                            {
                                contour.TryToAddPoint(new IntPoint((long)pnt.X, (long)pnt.Y));
                            }
                        }
                        break;
                    case GeometricShapeType.BSpline:
                        {
                            var shape = item as BSplineShape;
                            foreach (var pnt in BoardGeometryService.GetBSplineOutlinePoints(shape))
                            {
                                contour.TryToAddPoint(new IntPoint((long)pnt.X, (long)pnt.Y));
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Convert List of Int points lists to Contour
        /// </summary>
        public Contours(List<List<IntPoint>> fromList)
        {
            // Each point list becomes one sub-contour, in input order.
            SubContours = new List<Contour>(fromList.Count);
            foreach (List<IntPoint> pntList in fromList)
            {
                var foundContour = new Contour { Points = pntList };
                SubContours.Add(foundContour);
            }
        }

        public List<GeometricShape> ToShapes()
        {
            List<GeometricShape> shapes = new List<GeometricShape>(SubContours.Count);
            foreach (Contour cont in SubContours)
            {
                shapes.Add(cont.ToShape());
            }
            return shapes;
        }

        public bool IsPointInside(int checkPointX, int checkPointY)
        {
            return IsPointInside(new IntPoint((long)checkPointX, (long)checkPointY));
        }

        /// <summary>
        /// Even-odd rule across sub-contours: a point inside one outline is inside, inside an
        /// outline and another within it is counted twice and so is outside, and inside a third
        /// nested one is inside again. With no sub-contours the count is 0 and the result is false.
        /// </summary>
        public bool IsPointInside(IntPoint checkPoint)
        {
            int insideregionsCounter = 0;

            foreach (var cont in SubContours)
            {
                if (cont.IsPointInside(checkPoint))
                {
                    insideregionsCounter += 1;
                }
            }

            return 1 == (insideregionsCounter % 2);
        }

        /// <summary>
        /// Looks for a point at distance offset from the midpoint of one edge, on whichever side
        /// IsPointInside accepts. Each sub-contour with at least two points is tried until one
        /// works, and the result is null if none does.
        /// </summary>
        public IntPoint? GetInnerPoint(double offset = 10000)
        {
            foreach (var cont in SubContours)
            {
                if ((cont.Points != null) && (2 <= cont.Points.Count))
                {
                    // The edge at index 0 of GetEdgesSortedByLength is used; edge i runs from
                    // point i to point i + 1, and the modulo wraps the last point back to point 0.
                    int longedEdge = cont.GetEdgesSortedByLength()[0];
                    int nextPntIndex = (longedEdge + 1) % cont.Points.Count;
                    var edge = cont.Points[nextPntIndex] - cont.Points[longedEdge];
                    var midlePnt = cont.Points[longedEdge] + ((edge) * 0.5);
                    // (-Y, X) is the edge direction turned by 90 degrees, and dividing by the edge
                    // length scales it to offset. For edge (0,0)-(100,0) the midpoint is (50,0)
                    // and the normal (0,100) scales to (0,10000), so (50,10000) is tried, then
                    // (50,-10000).
                    long x1 = -edge.Y;
                    long y1 = edge.X;
                    var scaleFactor = 1.0 / edge.Length();
                    var mulX = scaleFactor * offset * x1;
                    var mulY = scaleFactor * offset * y1;
                    var checkPnt = midlePnt + new IntPoint(Math.Round(mulX), Math.Round(mulY));
                    if (IsPointInside(checkPnt)) { return checkPnt; }

                    // The sign flip is not undone, so the next sub-contour tries its sides in
                    // reverse order; both sides are still tried each time.
                    offset = -offset;
                    mulX = scaleFactor * offset * x1;
                    mulY = scaleFactor * offset * y1;
                    checkPnt = midlePnt + new IntPoint(Math.Round(mulX), Math.Round(mulY));
                    if (IsPointInside(checkPnt)) { return checkPnt; }
                }
            }
            return null;
        }

        public void RemoveZeroLines()
        {
            foreach (var cont in SubContours)
            {
                cont.RemoveZeroLines();
            }
        }

        /// <summary>
        /// Appends the same Contour instances, so both Contours share them afterwards.
        /// </summary>
        public void Add(Contours contours)
        {
            this.SubContours.AddRange(contours.SubContours);
        }

        public double GetPerimeter()
        {
            double result = 0;
            foreach (var cont in SubContours)
            {
                result += cont.GetPerimeter();
            }
            return result;
        }

        /// <summary>
        /// One entry per sub-contour, in the form Clipper's AddPaths takes in Clip.
        /// </summary>
        public List<List<IntPoint>> AsList()
        {
            List<List<IntPoint>> result = new List<List<IntPoint>>();
            foreach (var cont in SubContours)
            {
                result.Add(cont.Points);
            }
            return result;
        }

        /// <summary>
        /// Only a single sub-contour can count as a rectangle; any extra outline makes the result
        /// false.
        /// </summary>
        public bool IsRect()
        {
            if (1 != SubContours.Count)
            {
                return false;
            }
            return SubContours[0].IsRect();
        }

        /// <summary>
        /// Order-insensitive comparison: each sub-contour here must find an equal one in a copy of
        /// the other list, and that match is removed so it can't be used twice. With {A, A} against
        /// {A, B}, the first A is matched and removed, and the second A must then match B.
        /// </summary>
        public bool IsEquals(Contours equalsTo)
        {
            if ((this.SubContours == null) && (equalsTo.SubContours == null))
            {
                return true;
            }

            if ((this.SubContours == null) || (equalsTo.SubContours == null))
            {
                return false;
            }

            if (this.SubContours.Count != equalsTo.SubContours.Count)
            {
                return false;
            }

            if (this.SubContours.Count == 0)
            {
                return true;
            }

            List<Contour> equalsToList = new List<Contour>(equalsTo.SubContours);
            foreach (Contour currSubContour in this.SubContours)
            {
                int findIndex = currSubContour.FindEqualsContour(equalsToList);
                if (-1 == findIndex)
                {
                    return false;
                }

                equalsToList.RemoveAt(findIndex);
            }
            return true;
        }

        /// <summary>
        /// Each sub-contour is inflated on its own and the results are not merged, so outlines that
        /// grow into each other can overlap in the copy.
        /// </summary>
        public Contours GetInflatedCopy(double extendSize)
        {
            Contours contours = new Contours();
            foreach (Contour currSubContour in SubContours)
            {
                contours.SubContours.Add(currSubContour.GetInflatedCopy(extendSize));
            }

            return contours;
        }

        /// <summary>
        /// Builds the same kind of per-sub-contour copy as GetInflatedCopy, using each Contour's
        /// GetSquareInflatedCopy.
        /// </summary>
        public Contours GetSquareInflatedCopy(double extendSize)
        {
            Contours contours = new Contours();
            foreach (Contour currSubContour in SubContours)
            {
                contours.SubContours.Add(currSubContour.GetSquareInflatedCopy(extendSize));
            }

            return contours;
        }
    }
}
