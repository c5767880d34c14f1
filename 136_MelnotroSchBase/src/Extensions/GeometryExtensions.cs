/*
 * Converts between Point/Box2 and the rt_basic TLocation/TCoordRect types, and maps schematic
 * terminal sides onto Orientations flags. Orientations is handled as a set of bits: Opposite
 * mirrors each side bit, GetDirections expands the set back into terminal sides, and
 * IsHorizontal/IsVertical test groups of bits. AreConnected compares two points within a per-axis
 * tolerance. AreCollinear tests three integer points, multiplying the differences as long.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Geometry;
using rt_basic;

namespace Melnotro.Sch.Base.Extensions
{
    using SchTerminalSide = Rt_Schematic.TLeftRightSide;

    /// <summary>
    /// Extension class to convert between <see cref="Point"/> and <see cref="TLocation"/>
    /// </summary>
    public static class GeometryExtensions
    {
        /// <summary>
        /// Converts a <see cref="TLocation"/> to a <see cref="Point"/>
        /// </summary>
        public static Point ToPoint(this TLocation location)
        {
            // Coordinates are copied one to one, with no scaling.
            return new Point(location.X, location.Y);
        }

        /// <summary>
        /// Converts a <see cref="Point"/> to a <see cref="TLocation"/>
        /// </summary>
        public static TLocation ToLocation(this Point point)
        {
            return new TLocation
            {
                X = point.X,
                Y = point.Y
            };
        }

        public static string GetString(this TLocation location)
        {
            return $"[x={location.X}, y={location.Y}]";
        }

        public static Basic.TCoordRect ToCoordRect(this Box2 box2)
        {
            // Min fills Left and Bottom and Max fills Right and Top, so the box must have Min at
            // or below Max on both axes for the rectangle to be ordered.
            return new Basic.TCoordRect
            {
                Left = box2.Min.X,
                Bottom = box2.Min.Y,
                Right = box2.Max.X,
                Top = box2.Max.Y
            };
        }

        public static Orientations Convert(this SchTerminalSide orientation)
        {
            switch (orientation)
            {
                case SchTerminalSide.eRightSide:
                    return Orientations.eRight;
                case SchTerminalSide.eTopSide:
                    return Orientations.eTop;
                case SchTerminalSide.eLeftSide:
                    return Orientations.eLeft;
                case SchTerminalSide.eBottomSide:
                    return Orientations.eBottom;
                default:
                    // Any other side value throws instead of mapping to a default orientation.
                    throw new ArgumentOutOfRangeException($"Unhandled value for orientation: {orientation}");
            }
        }

        public static Orientations Opposite(this Orientations o)
        {
            // eAny and eNone come back unchanged; otherwise each side bit is mirrored, e.g.
            // eRight|eTop gives eLeft|eBottom.
            if (o == Orientations.eAny || o == Orientations.eNone)
            {
                return o;
            }

            var result = Orientations.eNone;

            if (o.HasFlag(Orientations.eRight)) { result |= Orientations.eLeft; }
            if (o.HasFlag(Orientations.eLeft)) { result |= Orientations.eRight; }
            if (o.HasFlag(Orientations.eTop)) { result |= Orientations.eBottom; }
            if (o.HasFlag(Orientations.eBottom)) { result |= Orientations.eTop; }

            return result;
        }

        public static IEnumerable<SchTerminalSide> GetDirections(this Orientations o)
        {
            // One side per set bit, always in the order right, left, top, bottom; eNone yields
            // nothing.
            if (o.HasFlag(Orientations.eRight))
            {
                yield return SchTerminalSide.eRightSide;
            }
            if (o.HasFlag(Orientations.eLeft))
            {
                yield return SchTerminalSide.eLeftSide;
            }
            if (o.HasFlag(Orientations.eTop))
            {
                yield return SchTerminalSide.eTopSide;
            }
            if (o.HasFlag(Orientations.eBottom))
            {
                yield return SchTerminalSide.eBottomSide;
            }
        }

        public static bool IsHorizontal(this Orientations o)
        {
            // True if either horizontal bit is set, so a value carrying both horizontal and
            // vertical bits passes both this test and IsVertical.
            return (o & (Orientations.eLeft | Orientations.eRight)) != Orientations.eNone;
        }

        public static bool IsVertical(this Orientations o)
        {
            return (o & (Orientations.eTop | Orientations.eBottom)) != Orientations.eNone;
        }

        public static bool IsHorizontal(this SchTerminalSide o)
        {
            return o == SchTerminalSide.eLeftSide || o == SchTerminalSide.eRightSide;
        }

        public static bool IsVertical(this SchTerminalSide o)
        {
            return o == SchTerminalSide.eTopSide || o == SchTerminalSide.eBottomSide;
        }

        public static bool AreConnected(this Point p1, Point p2, int maxDelta)
        {
            // common case for maxDelta == 0, fast return
            if (maxDelta == 0)
            {
                return p1 == p2;
            }

            // Each axis is checked on its own, giving a square window; e.g. with maxDelta 2, (0,0)
            // and (2,-2) connect but (0,0) and (3,0) do not. A negative maxDelta never connects.
            return Math.Abs(p1.X - p2.X) <= maxDelta && Math.Abs(p1.Y - p2.Y) <= maxDelta;
        }

        public static bool AreCollinear(TLocation p1, TLocation p2, TLocation p3)
        {
            return AreCollinear(p1.X, p1.Y, p2.X, p2.Y, p3.X, p3.Y);
        }

        public static bool AreCollinear(Point p1, Point p2, Point p3)
        {
            return AreCollinear(p1.X, p1.Y, p2.X, p2.Y, p3.X, p3.Y);
        }

        private static bool AreCollinear(int x1, int y1, int x2, int y2, int x3, int y3)
        {
            // we use the Determinant formula detecting collinearity, as optimized/factorized by
            // https://math.stackexchange.com/a/324125
            long dx21 = x3 - x2;
            long dy21 = y3 - y2;
            long dx10 = x2 - x1;
            long dy10 = y2 - y1;
            // Zero cross product of the steps p1→p2 and p2→p3; e.g. (0,0),(1,1),(3,3) gives 2·1 ==
            // 1·2, so they are collinear. Coincident points also count as collinear.
            return dy21 * dx10 == dy10 * dx21;
        }

        public static Box2 Extend(this Point point, int size)
        {
            // Square box of side 2·size centred on the point; e.g. (10,10) with size 3 spans (7,7)
            // to (13,13).
            return new(new Point(point.X - size, point.Y - size), new Point(point.X + size, point.Y + size));
        }
    }
}
