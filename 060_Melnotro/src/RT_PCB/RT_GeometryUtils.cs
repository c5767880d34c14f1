/*
 * Angle and point geometry helpers for integer coordinate points, with every angle in degrees.
 * NormalizeAngle brings an angle into the range 0 to 360, and the mirror, rotation and
 * point-rotation methods build on it; Quadrant and AngleToPoint repeat the same reduction inline.
 * RotatePoint turns a point about the origin, and RotateCoordsAroundXY shifts to a reference
 * point, rotates and shifts back. The class holds no state, so calls can come in any order.
 */
using System;

namespace RT_PCB;

public static class RT_GeometryUtils
{
    public const double PI2 = 2 * Math.PI;

    public const double PIDiv180 = Math.PI / 180;

    public const double _180DivPI = 180 / Math.PI;

    public static double Degrees2Radians(double angle) { return angle * PIDiv180; }

    public static double Radians2Degrees(double angle) { return angle * _180DivPI; }

    public static double DegreeCos(double angle) { return Math.Cos(Degrees2Radians(angle)); }

    public static double DegreeSin(double angle) { return Math.Sin(Degrees2Radians(angle)); }

    public static void DegreeSinCos(double aDegreeAngle, ref double aSin, ref double aCos)
    {
        (double sin, double cos) = (Math.Sin(Degrees2Radians(aDegreeAngle)), Math.Cos(Degrees2Radians(aDegreeAngle)));

        aSin = sin;
        aCos = cos;
    }

    /// <summary>
    /// The result lies in [0, 360], and 360 itself stays 360 rather than becoming 0. Large inputs
    /// are first cut by whole turns, for example 1000 gives 1000 - 720 = 280, and the loops then
    /// remove the rest, so 725 gives 5 and -30 gives 330.
    /// </summary>
    public static double NormalizeAngle(double angle)
    {
        double resAngle = angle;
        while (resAngle > 720)
            resAngle -= 360 * (long)Math.Truncate(resAngle / 360);

        while (resAngle > 360)
            resAngle -= 360;

        while (resAngle < 0)
            resAngle += 360;

        return resAngle;
    }

    public static void MirrorAngle(ref double angle, TMirrorOperation mirrorOperation)
    {
        angle = NormalizeAngle(angle);

        switch (mirrorOperation)
        {
            // Reflects across the y axis as 180 - angle, for example 30 gives 150. Above 180 it
            // uses 540 - angle so the result stays positive, for example 200 gives 340 and 270
            // stays 270.
            case TMirrorOperation.eVMirror:
                if (angle <= 180)
                    angle = 180 - angle;
                else
                    angle = 540 - angle;
                break;

            case TMirrorOperation.eHMirror:
                // Reflects across the x axis, for example 30 gives 330. An input of 0 gives 360,
                // which the final normalization keeps as 360.
                angle = 360 - angle;
                break;
        }
        angle = NormalizeAngle(angle);
    }

    public static void RotateAngleBy(ref double angle, double rotationAngle)
    {
        rotationAngle = NormalizeAngle(rotationAngle);
        angle += rotationAngle;
        angle = NormalizeAngle(angle);
    }

    public static void AngleSwap(ref double angle1, ref double angle2)
    {
        double aAngle = angle1;
        angle1 = angle2;
        angle2 = aAngle;
    }

    /// <summary>
    /// The quadrant runs from 1 to 4, and a boundary angle belongs to the quadrant that starts
    /// there: 0 gives 1, 90 gives 2 and 359 gives 4.
    /// </summary>
    public static int Quadrant(double angle)
    {
        while (angle > 720)
            angle -= 360 * (long)Math.Truncate(angle / 360);

        while (angle > 360)
            angle -= 360;

        while (angle < 0)
            angle += 360;

        int aQuadrant;
        // Without this case 360 would give Truncate(360 / 90) + 1 = 5.
        if (angle == 360)
        {
            aQuadrant = 4;
        }
        else
        {
            aQuadrant = (int)((long)Math.Truncate(angle / 90) + 1);
        }

        return aQuadrant;
    }

    /// <summary>
    /// Returns degrees in [0, 360). Off the axes, each quadrant adds its base angle to an
    /// arctangent of the matching ratio, so (-1, 1) gives atan(1) = 45 plus 90, which is 135. The
    /// origin and the positive x axis both fall through to 0.
    /// </summary>
    public static double CartesianAngle(double x, double y)
    {
        double aCartesianAngle;
        if (x > 0 && y > 0)
        {
            aCartesianAngle = Math.Atan(y / x) * _180DivPI;
        }
        else if (x < 0 && y > 0)
        {
            aCartesianAngle = Math.Atan(-x / y) * _180DivPI + 90;
        }
        else if (x < 0 && y < 0)
        {
            aCartesianAngle = Math.Atan(y / x) * _180DivPI + 180;
        }
        else if (x > 0 && y < 0)
        {
            aCartesianAngle = Math.Atan(-x / y) * _180DivPI + 270;
        }
        else if (x == 0 && y > 0)
        {
            aCartesianAngle = 90;
        }
        else if (x < 0 && y == 0)
        {
            aCartesianAngle = 180;
        }
        else if (x == 0 && y < 0)
        {
            aCartesianAngle = 270;
        }
        else
        {
            aCartesianAngle = 0;
        }

        return aCartesianAngle;
    }

    /// <summary>
    /// The mirror negates x before any rotation, and the rotation is counterclockwise about the
    /// origin. Only exactly 0, 90, 180 and 270 skip trigonometry, so a caller passing -90 gets the
    /// rounded general formula instead.
    /// </summary>
    public static TCoordPointWrapper RotatePoint(TCoordPointWrapper toRotatePt, double angle, bool mirror)
    {
        double aSinus = 0,
               aCosinus = 0;

        TCoordPointWrapper resPt;
        resPt = toRotatePt;

        if (mirror == true)
        {
            resPt.x = -resPt.x;
        }

        if (angle == 0)
        {
            return resPt;
        }
        else if (angle == 90)
        {
            resPt.SwapXYChangeSignX();
        }
        else if (angle == 180)
        {
            resPt = -resPt;
        }
        else if (angle == 270)
        {
            resPt.SwapXYChangeSignY();
        }
        else
        {
            double x, y;
            x = resPt.x;
            y = resPt.y;

            DegreeSinCos(angle, ref aSinus, ref aCosinus);
            // Applies the standard rotation and rounds each coordinate to the nearest integer, for
            // example (10, 0) at 45 degrees gives (7, 7), since 10 times 0.707 is about 7.07.
            resPt.x = (int)(long)Math.Round(x * aCosinus - y * aSinus);
            resPt.y = (int)(long)Math.Round(y * aCosinus + x * aSinus);
        }

        return resPt;
    }

    public static TCoordPointWrapper RotateCoordsAroundXY(TCoordPointWrapper aRotatePt,
                                                            TCoordPointWrapper aRefPt,
                                                            double angle)
    {
        // Normalizing first lets, for example, -90 become 270 and take RotatePoint's exact branch.
        angle = NormalizeAngle(angle);

        return RotatePoint(aRotatePt - aRefPt, angle, false) + aRefPt;
    }

    /// <summary>
    /// Returns the direction from pt2 to pt1 in [0, 360). The arctangent's magnitude is placed into
    /// the quadrant by the signs of dx and dy, so pt1 = (0, 0) and pt2 = (1, 1) give dx = dy = -1,
    /// 45, then 225. When the points coincide the result is 270.
    /// </summary>
    public static double GetAngleFromPoints(TCoordPointWrapper pt1, TCoordPointWrapper pt2)
    {
        double dx, dy, resAngle;

        dx = pt1.x - pt2.x;
        dy = pt1.y - pt2.y;

        if (dx == 0)
        {
            if (dy > 0)
                resAngle = 90;
            else
                resAngle = 270;
        }
        else
        {
            resAngle = Math.Abs(Radians2Degrees(Math.Atan(dy / dx)));

            if (dx < 0)
            {
                if (dy < 0)
                {
                    resAngle = 180 + resAngle;
                }
                else
                {
                    resAngle = 180 - resAngle;
                }
            }
            else
                if (dy < 0)
            {
                resAngle = 360 - resAngle;
            }
        }
        return resAngle;
    }

    public static double GetAngleFromPoints(int pt1X, int pt1Y, int pt2X, int pt2Y)
    {
        TCoordPointWrapper aPt1 = TCoordPointWrapper.FactoryCreate(pt1X, pt1Y);
        TCoordPointWrapper aPt2 = TCoordPointWrapper.FactoryCreate(pt2X, pt2Y);

        return GetAngleFromPoints(aPt1, aPt2);
    }

    /// <summary>
    /// Writes the point at the given radius and angle from pt as unrounded doubles. An angle of 360
    /// is mapped to 0 so that it takes the exact branch.
    /// </summary>
    public static void AngleToPoint(TCoordPointWrapper pt, double angle, int radius, ref double x, ref double y)
    {
        double aSinus = 0,
               aCosinus = 0;

        while (angle > 720)
            angle -= 360 * (long)Math.Truncate(angle / 360);

        while (angle > 360)
            angle -= 360;

        while (angle < 0)
            angle += 360;

        if (angle == 360)
            angle = 0;

        if (angle == 0)
        {
            x = pt.x + radius;
            y = pt.y;
        }
        else if (angle == 90)
        {
            x = pt.x;
            y = pt.y + radius;
        }
        else if (angle == 180)
        {
            x = pt.x - radius;
            y = pt.y;
        }
        else if (angle == 270)
        {
            x = pt.x;
            y = pt.y - radius;
        }
        else
        {
            DegreeSinCos(angle, ref aSinus, ref aCosinus);
            x = aCosinus * radius + pt.x;
            y = aSinus * radius + pt.y;
        }
    }

    public static double LineDistance(TCoordPointWrapper pt1, TCoordPointWrapper pt2)
    {
        double dx, dy;

        dx = pt2.x - pt1.x;
        dy = pt2.y - pt1.y;

        return Math.Sqrt(dx * dx + dy * dy);
    }

    public static double LineDistance(int pt1X, int pt1Y, int pt2X, int pt2Y)
    {
        double dx, dy;

        dx = pt2X - pt1X;
        dy = pt2Y - pt1Y;

        return Math.Sqrt(dx * dx + dy * dy);
    }

    /// <summary>
    /// The radius shrinks by height times tan(angle) and is clamped at 0, for example a bottom of
    /// 100, a height of 10 and an angle of 45 give (50 - 10) * 2 = 80. A non-positive angle or
    /// height leaves the bottom diameter unchanged.
    /// </summary>
    public static int GetConeDiameterOnHeight(int bottomDiameter, int height, double angle)
    {
        if (angle <= 0 || height <= 0)
            return bottomDiameter;

        return (int)(long)Math.Round(Math.Max(0, (bottomDiameter / 2d) - (height * Math.Tan(Degrees2Radians(angle)))) * 2d);
    }

    /// <summary>
    /// Inverts the diameter calculation, for example 100 down to 80 at 45 degrees gives 10 / 1 =
    /// 10. int.MaxValue signals that the cone never narrows to that diameter.
    /// </summary>
    public static int GetConeHeightForDiameter(int bottomDiameter, int topDiameter, double angle)
    {
        if (angle <= 0 || topDiameter >= bottomDiameter)
            return int.MaxValue;

        return (int)(long)Math.Round((bottomDiameter / 2d - topDiameter / 2d) / Math.Tan(Degrees2Radians(angle)));
    }
}
