using System;
using Basic;
using RT_PCB;

namespace Melnotro.Importers.Allegro.Utils;

public static class BaseGeometry
{
    public static double Sqrt2 = Math.Sqrt(2.0);

    /// <summary>
    /// Rounded Euclidean distance. The axis-aligned and equal-offset cases skip the square root;
    /// for example, offsets 3 and 4 give 5, and 10 and 10 give 14.
    /// </summary>
    public static int Distance(TCoordPoint p1, TCoordPoint p2)
    {
        var num = Math.Abs(p2.x - p1.x);
        var num2 = Math.Abs(p2.y - p1.y);
        if (num == 0)
        {
            return num2;
        }

        if (num2 == 0)
        {
            return num;
        }

        if (num == num2)
        {
            return Nearest(num * Sqrt2);
        }

        // Squares are taken in double so that large coordinate offsets cannot overflow int.
        double num3 = 1.0 * num * num;
        double num4 = 1.0 * num2 * num2;
        return Nearest(Math.Sqrt(num3 + num4));
    }

    /// <summary>
    /// Direction from p1 to p2 in degrees, in the range 0 to under 360, counter-clockwise from +x.
    /// Equal points fall into the vertical branch and give 270.
    /// </summary>
    public static double GetAngleFromPoints(TCoordPoint p1, TCoordPoint p2)
    {
        var num = 0.0;
        double num2 = p2.x - p1.x;
        double num3 = p2.y - p1.y;
        if (num2 == 0.0)
        {
            if (num3 > 0.0)
            {
                num = 90.0;
            }
            else
            {
                num = 270.0;
            }

            return num;
        }

        if (num3 == 0.0)
        {
            if (num2 > 0.0)
            {
                num = 0.0;
            }
            else
            {
                num = 180.0;
            }

            return num;
        }

        // Atan only covers one quadrant, so the absolute value is folded by sign; for example,
        // dx=-1, dy=-1 gives 180+45=225.
        num = Math.Abs(Radians2Degrees(Math.Atan(num3 / num2)));
        if (num2 < 0.0)
        {
            if (num3 < 0.0)
            {
                num = 180.0 + num;
            }
            else
            {
                num = 180.0 - num;
            }
        }
        else if (num3 < 0.0)
        {
            num = 360.0 - num;
        }

        return num;
    }

    public static double Radians2Degrees(double angle)
    {
        return angle * 180.0 / System.Math.PI;
    }

    /// <summary>
    /// Rounds half away from zero, so 2.5 gives 3 and -2.5 gives -3.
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
    /// Edges that touch count as intersecting. Assumes Top is at least Bottom.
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
    /// Points on the border are not inside.
    /// </summary>
    public static bool IsPointInside(this TCoordRect rect, TCoordPoint pt)
    {
        return pt.x > rect.Left && pt.y > rect.Bottom && pt.x < rect.Right && pt.y < rect.Top;
    }

    /// <summary>
    /// True when any edge of testRect extends beyond rect; a shared edge still counts as contained.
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
