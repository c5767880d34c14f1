/*
 * An axis-aligned rectangle with integer corners, where Min holds the smaller X and Y and Max the
 * larger. It can test points, two-point sections (ISection) and other boxes for containment or
 * intersection. Contains is strict, so anything on an edge is outside. Intersect counts the edges
 * as inside. Equality and hashing use the two corners, and Extend builds a new box grown or shrunk
 * on every side.
 */
using System;


namespace Melnotro.Sch.Base.Geometry
{
    public sealed class Box2 : IEquatable<Box2>
    {
        public Point Min
        {
            get;
        }

        public Point Max
        {
            get;
        }

        /// <summary>
        /// Stores the corners exactly as given, without reordering, so callers must pass minX &lt;=
        /// maxX and minY &lt;= maxY. Every test below treats Min as the lower bound and Max as the
        /// upper bound.
        /// </summary>
        public Box2(int minX, int minY, int maxX, int maxY)
        {
            Min = new Point(minX, minY);
            Max = new Point(maxX, maxY);
        }

        /// <summary>
        /// Normalises any two opposite corners. For example, p1 = (5, 2) and p2 = (1, 8) give Min =
        /// (1, 2) and Max = (5, 8).
        /// </summary>
        public Box2(Point p1, Point p2)
        {
            // Set when either axis had to be reordered, which includes equal coordinates; then
            // fresh corner points are built. Otherwise p1 is already the lower corner and p2 the
            // upper one, and both are kept as they are.
            var mustSwap = false;

            Int32 min_x, max_x;
            if (p1.X < p2.X)
            {
                min_x = p1.X;
                max_x = p2.X;
            }
            else
            {
                min_x = p2.X;
                max_x = p1.X;
                mustSwap = true;
            }


            Int32 min_y, max_y;
            if (p1.Y < p2.Y)
            {
                min_y = p1.Y;
                max_y = p2.Y;
            }
            else
            {
                min_y = p2.Y;
                max_y = p1.Y;
                mustSwap = true;
            }

            if (mustSwap)
            {
                Min = new Point(min_x, min_y);
                Max = new Point(max_x, max_y);
            }
            else
            {
                Min = p1;
                Max = p2;
            }
        }

        /// <summary>
        /// Strict test: with Min (0, 0) and Max (10, 10), the point (0, 5) lies on an edge, so this
        /// returns false while Intersect(Point) returns true.
        /// </summary>
        public bool Contains(Point point)
        {
            return Min.X < point.X && Max.X > point.X
                    && Min.Y < point.Y && Max.Y > point.Y;
        }

        public bool Intersect(Point point)
        {
            return Min.X <= point.X && Max.X >= point.X
                   && Min.Y <= point.Y && Max.Y >= point.Y;
        }

        /// <summary>
        /// True only when the value lies strictly between the two X coordinates, in either order. A
        /// segment that merely ends on the value does not count.
        /// </summary>
        private static bool IsBetweenX(Point point1, Point point2, int value)
        {
            return point1.X < value && point2.X > value
                   || point2.X < value && point1.X > value;
        }

        private static bool IsBetweenY(Point point1, Point point2, int value)
        {
            return point1.Y < value && point2.Y > value
                   || point2.Y < value && point1.Y > value;
        }

        /// <summary>
        /// Both endpoints must lie strictly inside. Because the box is convex, the whole section
        /// then lies inside too.
        /// </summary>
        public bool Contains(ISection section)
        {
            return Contains(section.GetPoint1()) &&
                   Contains(section.GetPoint2());
        }

        /// <summary>
        /// Returns true if either endpoint touches the box. Otherwise it checks each of the four
        /// edge lines that the section strictly crosses, interpolating where it crosses and testing
        /// that spot against the box's range on the other axis.
        /// </summary>
        public bool Intersect(ISection section)
        {

            var point1 = section.GetPoint1();
            var point2 = section.GetPoint2();

            if (Intersect(point1)
                || Intersect(point2))
            {
                return true;
            }

            double pointsXDistance;
            double pointsYDistance;

            // Called only in the slanted branches. There the strict crossing test guarantees the
            // two coordinates differ, so the divisor below is never zero.
            void CalculatePointsDistances()
            {
                pointsXDistance = Math.Abs(point1.X - point2.X);
                pointsYDistance = Math.Abs(point1.Y - point2.Y);
            }

            // Example: the section (0, 5) to (10, 15) and a box from (4, 0) to (6, 20). The
            // section crosses x = 4, giving 4 / 10 = 0.4 of the way along, so y = 5 + 10 * 0.4 =
            // 9, which lies within 0..20.
            if (IsBetweenX(point1, point2, Min.X))
            {
                // A horizontal section crossing the vertical edge line hits the box exactly when
                // its constant Y lies within the box's Y range.
                if (point1.Y == point2.Y)
                {
                    if (point1.Y >= Min.Y && point1.Y <= Max.Y)
                    {
                        return true;
                    }
                }
                else
                {

                    CalculatePointsDistances();

                    // The fraction of the section's X span from point1 to the edge; it is 0..1
                    // because the edge lies strictly between the endpoints.
                    var pointDistance = Math.Abs(Min.X - point1.X) / pointsXDistance;

                    // Steps from point1 toward point2: Y goes up when point2 is higher and down
                    // otherwise.
                    var yInRange = point1.Y + pointsYDistance * pointDistance *
                                   (point1.Y < point2.Y ? 1 : -1);

                    if (yInRange >= Min.Y && yInRange <= Max.Y)
                    {
                        return true;
                    }
                }
            }

            if (IsBetweenX(point1, point2, Max.X))
            {

                if (point1.Y == point2.Y)
                {
                    if (point1.Y >= Min.Y && point1.Y <= Max.Y)
                    {
                        return true;
                    }
                }
                else
                {
                    CalculatePointsDistances();

                    var pointDistance = Math.Abs(Max.X - point1.X) / pointsXDistance;

                    var yInRange = point1.Y + pointsYDistance * pointDistance *
                                   (point1.Y < point2.Y ? 1 : -1);

                    if (yInRange >= Min.Y && yInRange <= Max.Y)
                    {
                        return true;
                    }
                }
            }

            // The same crossing test for the bottom and top edge lines, with the roles of X and Y
            // swapped.
            if (IsBetweenY(point1, point2, Min.Y))
            {

                if (point1.X == point2.X)
                {
                    if (point1.X >= Min.X && point1.X <= Max.X)
                    {
                        return true;
                    }
                }
                else
                {
                    CalculatePointsDistances();

                    var pointDistance = Math.Abs(Min.Y - point1.Y) / pointsYDistance;

                    var xInRange = point1.X + pointsXDistance * pointDistance *
                                   (point1.X < point2.X ? 1 : -1);

                    if (xInRange >= Min.X && xInRange <= Max.X)
                    {
                        return true;
                    }
                }
            }

            if (IsBetweenY(point1, point2, Max.Y))
            {
                if (point1.X == point2.X)
                {
                    if (point1.X >= Min.X && point1.X <= Max.X)
                    {
                        return true;
                    }
                }
                else
                {
                    CalculatePointsDistances();

                    var pointDistance = Math.Abs(Max.Y - point1.Y) / pointsYDistance;

                    var xInRange = point1.X + pointsXDistance * pointDistance *
                                   (point1.X < point2.X ? 1 : -1);

                    if (xInRange >= Min.X && xInRange <= Max.X)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Strict on all four sides, so a box neither contains itself nor a box that shares an edge
        /// with it.
        /// </summary>
        public bool Contains(Box2 other)
        {
            return Min.X < other.Min.X && Max.X > other.Max.X
                    && Min.Y < other.Min.Y && Max.Y > other.Max.Y;
        }

        /// <summary>
        /// The boxes miss only if one lies wholly to one side of the other. Boxes that touch at an
        /// edge or a corner count as intersecting.
        /// </summary>
        public bool Intersect(Box2 other)
        {
            return !(Min.X > other.Max.X
                   || Max.X < other.Min.X
                   ||Min.Y > other.Max.Y
                   || Max.Y < other.Min.Y);
        }

        public override bool Equals(object obj)
        {
            var box = obj as Box2;
            return box != null &&
                   Equals(box);
        }

        public bool Equals(Box2 other)
        {
            return other != null &&
                   Min.Equals(other.Min) &&
                   Max.Equals(other.Max);
        }

        public override int GetHashCode()
        {
            return Min.GetHashCode() * 397 ^ Max.GetHashCode();
        }

        /// <summary>
        /// Moves every side outward by vector, or inward when it is negative, and returns the same
        /// instance for zero. The corners pass through the normalising constructor, so shrinking
        /// past the box's size reorders them: Min (0, 0) and Max (2, 2) extended by -3 give Min
        /// (-1, -1) and Max (3, 3).
        /// </summary>
        public Box2 Extend(int vector)
        {
            if (vector == 0)
            {
                return this;
            }

            return new Box2(
                new Point(Min.X - vector, Min.Y - vector),
                new Point(Max.X + vector, Max.Y + vector)
            );
        }
    }
}
