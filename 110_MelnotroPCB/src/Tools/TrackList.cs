/*
 * Holds track segments as contained objects with integer endpoints, and describes possibly rotated
 * rounded rectangles by center, angle, size and corner radius. Segment endpoints are set from
 * floating-point points by rounding, and its bounding rectangle comes from ordering the two
 * endpoint coordinates on each axis. The rectangle description exposes only getters, and each
 * constructor overload picks the corner radius.
 */
using System;
using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.Tools;

/// <summary>
/// Describes a wrapped track segment
/// </summary>
public class Segment : ContainedObject
{
    public RT_PCB.TCoordPointWrapper Pt1, Pt2;

    public int DisjointGeneration;

    public void SetEnds(Melnotro.Pcb.Common.RT_Geometry.TPoint2D v1, Melnotro.Pcb.Common.RT_Geometry.TPoint2D v2) {
        // Math.Round uses round-half-to-even by default, so 10.5 becomes 10 and 11.5 becomes 12,
        // while 3.7 becomes 4.
        Pt1.x = (int)(long)Math.Round(v1.x);
        Pt1.y = (int)(long)Math.Round(v1.y);
        Pt2.x = (int)(long)Math.Round(v2.x);
        Pt2.y = (int)(long)Math.Round(v2.y);
    }

    /// <summary>
    /// Each axis is ordered on its own, so Pt1=(5,9) and Pt2=(2,12) give low (2,9) and high (5,12);
    /// on equal coordinates both branches give the same value.
    /// </summary>
    public override void GetState_BoundingRectangle(ref int lowX, ref int lowY, ref int highX, ref int highY) {
        if (Pt1.x<Pt2.x) {
			lowX =  Pt1.x;            
			highX =  Pt2.x;
		}
		else {
			lowX =  Pt2.x;            
			highX =  Pt1.x;
		}
		if (Pt1.y<Pt2.y) {
			lowY =  Pt1.y;            
			highY =  Pt2.y;
		}
		else {
			lowY =  Pt2.y;            
			highY =  Pt1.y;
		}
    }
}

/// <summary>
/// Describes a generic round rectangle, possibly rotated
/// </summary>
public struct TRoundRectDescription
{
    private RT_PCB.TCoordPointWrapper FCenter;
    private double FAngle;
    private int FWidth;
    private int FHeight;
    private int FCornerRadius;

    public RT_PCB.TCoordPointWrapper Center { get { return FCenter; } }
    public double Angle { get { return FAngle; } }
    public int Width { get { return FWidth; } }
    public int Height { get { return FHeight; } }
    public int CornerRadius { get { return FCornerRadius; } }

    public TRoundRectDescription(RT_PCB.TCoordPointWrapper aCenter, double aAngle, int aWidth,
        int aHeight, int aCornerRadius)
    {
        FCenter = aCenter;
        FAngle = aAngle;
        FWidth = aWidth;
        FHeight = aHeight;
        FCornerRadius = aCornerRadius;
    }

    /// <summary>
    /// Square whose corner radius is half its side, so the corners meet as a circle; integer
    /// division makes size 7 give radius 3.
    /// </summary>
    public TRoundRectDescription(RT_PCB.TCoordPointWrapper aCenter, int aSize)
    {
        FCenter = aCenter;
        FAngle = 0.0;
        FWidth = aSize;
        FHeight = aSize;
        FCornerRadius = aSize / 2;
    }

    /// <summary>
    /// Rotated square with sharp corners, since the radius is zero.
    /// </summary>
    public TRoundRectDescription(RT_PCB.TCoordPointWrapper aCenter, double aAngle, int aSize)
    {
        FCenter = aCenter;
        FAngle = aAngle;
        FWidth = aSize;
        FHeight = aSize;
        FCornerRadius = 0;
    }

    public TRoundRectDescription(RT_PCB.TCoordPointWrapper aCenter, double aAngle, int aWidth,
        int aHeight)
    {
        FCenter = aCenter;
        FAngle = aAngle;
        FWidth = aWidth;
        FHeight = aHeight;
        FCornerRadius = 0;
    }
}
