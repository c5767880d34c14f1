/*
 * Integer-coordinate geometry helpers for the importer. They cover Euclidean distance rounded by
 * Nearest, the direction angle between two points in degrees, point equality, and rectangle
 * intersection and containment tests. The rectangle tests compare as if Top is at least Bottom and
 * Right is at least Left.
 */
using System;
using Basic;
using RT_PCB;

namespace Melnotro.Importers.Allegro.Utils;

public static class BaseGeometry
{
    public static double Sqrt2 = Math.Sqrt(2.0);

    /// <summary>
    /// Axis-aligned and 45-degree cases skip the square root, and squares are taken in double so
    /// large coordinates cannot overflow int. For example, dx=3 and dy=4 give 5, while dx=dy=10
    /// gives 14.14, which rounds to 14.
    /// </summary>
    public static int Distance(TCoordPoint p1, TCoordPoint p2)
    {
        var dx = Math.Abs(p2.x - p1.x);
        var dy = Math.Abs(p2.y - p1.y);
        if (dx == 0)
        {
            return dy;
        }

        if (dy == 0)
        {
            return dx;
        }

        if (dx == dy)
        {
            return Nearest(dx * Sqrt2);
        }

        double dxSquared = 1.0 * dx * dx;
        double dySquared = 1.0 * dy * dy;
        return Nearest(Math.Sqrt(dxSquared + dySquared));
    }

    /// <summary>
    /// Returns degrees counterclockwise from the positive x axis, in [0, 360). Coincident points
    /// fall into the dx=0 branch and yield 270.
    /// </summary>
    public static double GetAngleFromPoints(TCoordPoint p1, TCoordPoint p2)
    {
        var angle = 0.0;
        double dx = p2.x - p1.x;
        double dy = p2.y - p1.y;
        if (dx == 0.0)
        {
            if (dy > 0.0)
            {
                angle = 90.0;
            }
            else
            {
                angle = 270.0;
            }

            return angle;
        }

        if (dy == 0.0)
        {
            if (dx > 0.0)
            {
                angle = 0.0;
            }
            else
            {
                angle = 180.0;
            }

            return angle;
        }

        // Atan gives only the reference angle, so the quadrant is restored from the signs. For
        // example, dx=-1 and dy=1 give 45, which becomes 180-45=135.
        angle = Math.Abs(Radians2Degrees(Math.Atan(dy / dx)));
        if (dx < 0.0)
        {
            if (dy < 0.0)
            {
                angle = 180.0 + angle;
            }
            else
            {
                angle = 180.0 - angle;
            }
        }
        else if (dy < 0.0)
        {
            angle = 360.0 - angle;
        }

        return angle;
    }

    public static double Radians2Degrees(double angle)
    {
        return angle * 180.0 / System.Math.PI;
    }

    /// <summary>
    /// Rounds half away from zero, so 2.5 becomes 3 and -2.5 becomes -3. The value is already whole
    /// after truncation, so Round changes nothing.
    /// </summary>
    public static int Nearest(double d)
    {
        d = ((d >= 0.0) ? (d + 0.5) : (d - 0.5));
        return (int)(long)Math.Round(Math.Truncate(d));
    }

    public static bool AreEqual(this TCoordPoint pt1, TCoordPoint pt2)
    {
        return pt1.x == pt2.x && pt1.y == pt2.y;
    }

    public static bool AreNotEqual(this TCoordPoint pt1, TCoordPoint pt2)
    {
        return !pt1.AreEqual(pt2);
    }

    public static bool AreEqual(this TPoint pt1, TPoint pt2)
    {
        return pt1.X == pt2.X && pt1.Y == pt2.Y;
    }

    public static bool AreNotEqual(this TPoint pt1, TPoint pt2)
    {
        return !pt1.AreEqual(pt2);
    }

    /// <summary>
    /// Edges that only touch count as intersecting, because false is returned only for strict
    /// separation.
    /// </summary>
    public static bool RectsIntersect(this TCoordRect a, TCoordRect b)
    {
        if (a.Left > b.Right)
        {
            return false;
        }

        if (b.Left > a.Right)
        {
            return false;
        }

        if (a.Bottom > b.Top)
        {
            return false;
        }

        if (b.Bottom > a.Top)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// The comparisons are strict, so a point on the border is not inside.
    /// </summary>
    public static bool IsPointInside(this TCoordRect rect, TCoordPoint pt)
    {
        return pt.x > rect.Left && pt.y > rect.Bottom && pt.x < rect.Right && pt.y < rect.Top;
    }

    /// <summary>
    /// True when testRect reaches past any side of rect. Shared edges still count as inside.
    /// </summary>
    public static bool IsRectOutside(this TCoordRect rect, TCoordRect testRect)
    {
        if (testRect.Left < rect.Left)
        {
            return true;
        }

        if (testRect.Bottom < rect.Bottom)
        {
            return true;
        }

        if (testRect.Right > rect.Right)
        {
            return true;
        }

        if (testRect.Top > rect.Top)
        {
            return true;
        }

        return false;
    }
}
