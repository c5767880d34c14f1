/*
 * Computes single coordinates of outline points on a rotated rectangle grown by a margin: the four
 * corners and the midpoints of the four sides. Each method pushes one point outward from the
 * X1..X2, Y1..Y2 box by expandBy, rotates it by the primitive's Rotation about the integer centre
 * through BaseGeometry.RotateCoordsAroundXY, and returns either X or Y. The X and Y methods of a
 * pair repeat the same rotation, so a caller needs both for a full point. A null primitive gives 0
 * from every method.
 */
using RT_PCB;
using Melnotro.Pcb.Common;

namespace Melnotro.Pcb;

using Melnotro.Pcb.DataModel.Wrappers;

public static class RectObj_Tools
{
    /// <summary>
    /// Corner at X1, Y1 moved to X1 - expandBy, Y1 - expandBy; e.g. a box 0,0 to 100,40 with
    /// expandBy 10 rotates (-10,-10) about centre (50,20). Only this method declares its parameter
    /// nullable; the others keep the same null check.
    /// </summary>
    public static int GetFillBLX(RectangularPrimitive? p, int expandBy)
    {
        if (p != null!)
        {
            // The centre is integer: (X1 + X2) / 2 truncates toward zero, so X1 1 and X2 4 give 2.
            int mx = (p.X1 + p.X2) / 2;
            int my = (p.Y1 + p.Y2) / 2;
            int aBlx = p.X1 - expandBy;
            int aBly = p.Y1 - expandBy;
            // The margin is added before rotating, so it turns with the rectangle rather than
            // staying axis-aligned.
            BaseGeometry.RotateCoordsAroundXY(ref aBlx, ref aBly, mx, my, p.Rotation);
            return aBlx;
        }

        return 0;
    }

    /// <summary>
    /// Y of the same X1 - expandBy, Y1 - expandBy corner as GetFillBLX, from an identical rotation.
    /// </summary>
    public static int GetFillBLY(RectangularPrimitive p, int expandBy)
    {
        if (p != null!)
        {
            int mx = (p.X1 + p.X2) / 2;
            int my = (p.Y1 + p.Y2) / 2;
            int aBlx = p.X1 - expandBy;
            int aBly = p.Y1 - expandBy;
            BaseGeometry.RotateCoordsAroundXY(ref aBlx, ref aBly, mx, my, p.Rotation);
            return aBly;
        }

        return 0;
    }

    /// <summary>
    /// Corner at X1, Y2 moved to X1 - expandBy, Y2 + expandBy; for the sample box that is (-10,50)
    /// before rotation. Returns X.
    /// </summary>
    public static int GetFillTLX(RectangularPrimitive p, int expandBy)
    {
        if (p != null!)
        {
            int mx = (p.X1 + p.X2) / 2;
            int my = (p.Y1 + p.Y2) / 2;
            int aBlx = p.X1 - expandBy;
            int aBly = p.Y2 + expandBy;
            BaseGeometry.RotateCoordsAroundXY(ref aBlx, ref aBly, mx, my, p.Rotation);
            return aBlx;
        }

        return 0;
    }

    /// <summary>
    /// Y of the X1 - expandBy, Y2 + expandBy corner.
    /// </summary>
    public static int GetFillTLY(RectangularPrimitive p, int expandBy)
    {
        if (p != null!)
        {
            int mx = (p.X1 + p.X2) / 2;
            int my = (p.Y1 + p.Y2) / 2;
            int aBlx = p.X1 - expandBy;
            int aBly = p.Y2 + expandBy;
            BaseGeometry.RotateCoordsAroundXY(ref aBlx, ref aBly, mx, my, p.Rotation);
            return aBly;
        }

        return 0;
    }

    /// <summary>
    /// Corner at X2, Y2 moved to X2 + expandBy, Y2 + expandBy, e.g. (110,50) for the sample box.
    /// Returns X.
    /// </summary>
    public static int GetFillTRX(RectangularPrimitive p, int expandBy)
    {
        if (p != null!)
        {
            int mx = (p.X1 + p.X2) / 2;
            int my = (p.Y1 + p.Y2) / 2;
            int aBlx = p.X2 + expandBy;
            int aBly = p.Y2 + expandBy;
            BaseGeometry.RotateCoordsAroundXY(ref aBlx, ref aBly, mx, my, p.Rotation);
            return aBlx;
        }

        return 0;
    }

    /// <summary>
    /// Y of the X2 + expandBy, Y2 + expandBy corner.
    /// </summary>
    public static int GetFillTRY(RectangularPrimitive p, int expandBy)
    {
        if (p != null!)
        {
            int mx = (p.X1 + p.X2) / 2;
            int my = (p.Y1 + p.Y2) / 2;
            int aBlx = p.X2 + expandBy;
            int aBly = p.Y2 + expandBy;
            BaseGeometry.RotateCoordsAroundXY(ref aBlx, ref aBly, mx, my, p.Rotation);
            return aBly;
        }

        return 0;
    }

    /// <summary>
    /// Corner at X2, Y1 moved to X2 + expandBy, Y1 - expandBy, e.g. (110,-10). Returns X.
    /// </summary>
    public static int GetFillBRX(RectangularPrimitive p, int expandBy)
    {
        if (p != null!)
        {
            int mx = (p.X1 + p.X2) / 2;
            int my = (p.Y1 + p.Y2) / 2;
            int aBlx = p.X2 + expandBy;
            int aBly = p.Y1 - expandBy;
            BaseGeometry.RotateCoordsAroundXY(ref aBlx, ref aBly, mx, my, p.Rotation);
            return aBlx;
        }

        return 0;
    }

    /// <summary>
    /// Y of the X2 + expandBy, Y1 - expandBy corner.
    /// </summary>
    public static int GetFillBRY(RectangularPrimitive p, int expandBy)
    {
        if (p != null!)
        {
            int mx = (p.X1 + p.X2) / 2;
            int my = (p.Y1 + p.Y2) / 2;
            int aBlx = p.X2 + expandBy;
            int aBly = p.Y1 - expandBy;
            BaseGeometry.RotateCoordsAroundXY(ref aBlx, ref aBly, mx, my, p.Rotation);
            return aBly;
        }

        return 0;
    }

    /// <summary>
    /// Midpoint of the Y1 side: x stays at the centre and only y moves out by expandBy, e.g.
    /// (50,-10) for the sample box. Returns X.
    /// </summary>
    public static int GetFillBMX(RectangularPrimitive p, int expandBy)
    {
        if (p != null!)
        {
            int mx = (p.X1 + p.X2) / 2;
            int my = (p.Y1 + p.Y2) / 2;
            int aBlx = (p.X1 + p.X2) / 2;
            int aBly = p.Y1 - expandBy;
            BaseGeometry.RotateCoordsAroundXY(ref aBlx, ref aBly, mx, my, p.Rotation);
            return aBlx;
        }

        return 0;
    }

    /// <summary>
    /// Y of the Y1-side midpoint at centre x and Y1 - expandBy.
    /// </summary>
    public static int GetFillBMY(RectangularPrimitive p, int expandBy)
    {
        if (p != null!)
        {
            int mx = (p.X1 + p.X2) / 2;
            int my = (p.Y1 + p.Y2) / 2;
            int aBlx = (p.X1 + p.X2) / 2;
            int aBly = p.Y1 - expandBy;
            BaseGeometry.RotateCoordsAroundXY(ref aBlx, ref aBly, mx, my, p.Rotation);
            return aBly;
        }

        return 0;
    }

    /// <summary>
    /// Midpoint of the X2 side: y stays at the centre and x goes to X2 + expandBy, e.g. (110,20).
    /// Returns X.
    /// </summary>
    public static int GetFillRMX(RectangularPrimitive p, int expandBy)
    {
        if (p != null!)
        {
            int mx = (p.X1 + p.X2) / 2;
            int my = (p.Y1 + p.Y2) / 2;
            int aBlx = p.X2 + expandBy;
            int aBly = (p.Y1 + p.Y2) / 2;
            BaseGeometry.RotateCoordsAroundXY(ref aBlx, ref aBly, mx, my, p.Rotation);
            return aBlx;
        }

        return 0;
    }

    /// <summary>
    /// Y of the X2-side midpoint.
    /// </summary>
    public static int GetFillRMY(RectangularPrimitive p, int expandBy)
    {
        if (p != null!)
        {
            int mx = (p.X1 + p.X2) / 2;
            int my = (p.Y1 + p.Y2) / 2;
            int aBlx = p.X2 + expandBy;
            int aBly = (p.Y1 + p.Y2) / 2;
            BaseGeometry.RotateCoordsAroundXY(ref aBlx, ref aBly, mx, my, p.Rotation);
            return aBly;
        }

        return 0;
    }

    /// <summary>
    /// Midpoint of the Y2 side at centre x and Y2 + expandBy, e.g. (50,50). Returns X.
    /// </summary>
    public static int GetFillTMX(RectangularPrimitive p, int expandBy)
    {
        if (p != null!)
        {
            int mx = (p.X1 + p.X2) / 2;
            int my = (p.Y1 + p.Y2) / 2;
            int aBlx = (p.X1 + p.X2) / 2;
            int aBly = p.Y2 + expandBy;
            BaseGeometry.RotateCoordsAroundXY(ref aBlx, ref aBly, mx, my, p.Rotation);
            return aBlx;
        }

        return 0;
    }

    /// <summary>
    /// Y of the Y2-side midpoint.
    /// </summary>
    public static int GetFillTMY(RectangularPrimitive p, int expandBy)
    {
        if (p != null!)
        {
            int mx = (p.X1 + p.X2) / 2;
            int my = (p.Y1 + p.Y2) / 2;
            int aBlx = (p.X1 + p.X2) / 2;
            int aBly = p.Y2 + expandBy;
            BaseGeometry.RotateCoordsAroundXY(ref aBlx, ref aBly, mx, my, p.Rotation);
            return aBly;
        }

        return 0;
    }

    /// <summary>
    /// Midpoint of the X1 side at X1 - expandBy and centre y, e.g. (-10,20). Returns X.
    /// </summary>
    public static int GetFillLMX(RectangularPrimitive p, int expandBy)
    {
        if (p != null!)
        {
            int mx = (p.X1 + p.X2) / 2;
            int my = (p.Y1 + p.Y2) / 2;
            int aBlx = p.X1 - expandBy;
            int aBly = (p.Y1 + p.Y2) / 2;
            BaseGeometry.RotateCoordsAroundXY(ref aBlx, ref aBly, mx, my, p.Rotation);
            return aBlx;
        }

        return 0;
    }

    /// <summary>
    /// Y of the X1-side midpoint.
    /// </summary>
    public static int GetFillLMY(RectangularPrimitive p, int expandBy)
    {
        if (p != null!)
        {
            int mx = (p.X1 + p.X2) / 2;
            int my = (p.Y1 + p.Y2) / 2;
            int aBlx = p.X1 - expandBy;
            int aBly = (p.Y1 + p.Y2) / 2;
            BaseGeometry.RotateCoordsAroundXY(ref aBlx, ref aBly, mx, my, p.Rotation);
            return aBly;
        }

        return 0;
    }
}
