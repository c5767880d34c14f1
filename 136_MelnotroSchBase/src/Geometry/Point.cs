/*
 * An immutable integer point with value equality and an ordering by X, then Y. It also classifies
 * and measures the direction of the line to another point, treating horizontal and vertical lines
 * as special cases.
 */
using System;
using System.Diagnostics;

namespace Melnotro.Sch.Base.Geometry;

[DebuggerDisplay("[{X,nq}, {Y,nq}]")]
public readonly struct Point : IEquatable<Point>, IComparable<Point>
{
    public int X
    {
        get;
    }

    public int Y
    {
        get;
    }

    public Point(int x, int y)
    {
        X = x;
        Y = y;
    }

    /// <summary>
    /// Compares the same two coordinates as Equals(Point), so the operators and Equals always
    /// agree.
    /// </summary>
    public static bool operator ==(Point point1, Point point2)
    {
        return point1.X == point2.X
               && point1.Y == point2.Y;
    }

    public static bool operator !=(Point point1, Point point2)
    {
        return !(point1 == point2);
    }

    public static Point Diff(Point p1, Point p2)
    {
        return new Point(p1.X - p2.X, p1.Y - p2.Y);
    }

    public static readonly Point Empty = new Point(0, 0);

    /// <summary>
    /// The X check comes first, so two identical points are reported as eDeg90.
    /// </summary>
    public AngleType GetAngleType(Point point)
    {
        if (X == point.X)
            return AngleType.eDeg90;
        if (Y == point.Y)
            return AngleType.eDeg0;
        return AngleType.eOther;
    }

    /// <summary>
    /// Returns the line's angle to the horizontal, folded into 0..π/2 regardless of direction. For
    /// example, from (0, 0) to (-1, 1), Atan2 gives 3π/4, which is above π/2, so π/4 is returned.
    /// </summary>
    public double GetAngle(Point point)
    {
        switch (GetAngleType(point))
        {
            case AngleType.eDeg0:
                return 0;
            case AngleType.eDeg90:
                return Math.PI / 2;
            default:
                var angle = Math.Abs(Math.Atan2((point.Y - Y), (point.X - X)));
                if (angle > Math.PI / 2)
                {
                    angle = Math.PI - angle;
                }

                return angle;
        }
    }

    public override string ToString()
    {
        return $"[x={X}, y={Y}]";
    }

    public override bool Equals(object obj)
    {
        if (obj is Point)
        {
            var point = (Point)obj;
            return Equals(point);
        }

        return false;
    }

    public bool Equals(Point other)
    {
        return X == other.X && Y == other.Y;
    }

    public override int GetHashCode()
    {
        return X*397 ^ Y;
    }

    /// <summary>
    /// Orders by X first and uses Y only to break ties, so (1, 9) sorts before (2, 0).
    /// </summary>
    public int CompareTo(Point other)
    {
        var xComp = X.CompareTo(other.X);
        if(xComp == 0)
        {
            return Y.CompareTo(other.Y);
        }

        return xComp;
    }

    /// <summary>
    /// Returns a new shifted point; this point is left unchanged.
    /// </summary>
    public Point MoveBy(int x, int y)
    {
        return new Point(X + x,Y + y);
    }
}
