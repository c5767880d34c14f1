/*
 * Builds and combines integer TCoordRect values, where Top lies above Bottom and Right lies beyond
 * Left. A rect counts as empty when it has no width or no height. CreateEmpty gives a rect with
 * inverted bounds, which Add treats as a neutral starting value when it grows a bounding box.
 */
using Basic;
using RT_PCB;

namespace Melnotro.Importers.Common.Utils.Geometry;

public static class RectUtils
{
    /// <summary>
    /// Halving uses integer division, so odd sizes lose one unit: width 5 at x 10 gives Left 8 and
    /// Right 12, a width of 4.
    /// </summary>
    public static TCoordRect FactoryCreate(TCoordPoint centerPt, int width, int height)
    {
        int halfWidth = width / 2;
        int halfHeight = height / 2;
        return new TCoordRect
        {
            Left = centerPt.x - halfWidth,
            Bottom = centerPt.y - halfHeight,
            Right = centerPt.x + halfWidth,
            Top = centerPt.y + halfHeight,
        };
    }

    public static TCoordRect FactoryCreate(TCoordPoint centerPt, int sideSize)
    {
        return FactoryCreate(centerPt, sideSize, sideSize);
    }

    /// <summary>
    /// The inverted extremes make IsEmpty true, so Add with this rect just returns the other rect.
    /// </summary>
    public static TCoordRect CreateEmpty()
    {
        return new TCoordRect
        {
            Left = int.MaxValue,
            Bottom = int.MaxValue,
            Right = -int.MaxValue,
            Top = -int.MaxValue,
        };
    }

    public static int Width(this TCoordRect rect)
    {
        return rect.Right - rect.Left;
    }

    public static int Height(this TCoordRect rect)
    {
        return rect.Top - rect.Bottom;
    }

    public static TCoordPoint CenterPoint(this TCoordRect rect)
    {
        // center = average point
        return new TCoordPoint
        {
            x = (rect.Left + rect.Right) / 2,
            y = (rect.Bottom + rect.Top) / 2,
        };
    }

    /// <summary>
    /// Zero width or zero height also counts as empty, so Add drops a line-shaped or point-sized
    /// rect.
    /// </summary>
    public static bool IsEmpty(this TCoordRect rect)
    {
        return rect.Right <= rect.Left ||
               rect.Top <= rect.Bottom;
    }

    /// <summary>
    /// Gives the smallest rect that encloses both inputs and skips any empty input. For example,
    /// Left, Bottom, Right, Top of 0,0,2,2 and 5,1,6,3 give 0,0,6,3.
    /// </summary>
    public static TCoordRect Add(this TCoordRect a, TCoordRect b)
    {
        if (a.IsEmpty() && b.IsEmpty())
        {
            return CreateEmpty();
        }
        if (a.IsEmpty())
        {
            return b;
        }
        if (b.IsEmpty())
        {
            return a;
        }
        return new TCoordRect
        {
            Left = Math.Min(a.Left, b.Left),
            Bottom = Math.Min(a.Bottom, b.Bottom),
            Right = Math.Max(a.Right, b.Right),
            Top = Math.Max(a.Top, b.Top),
        };
    }

    /// <summary>
    /// A negative delta shrinks the rect, and CorrectPoints swaps crossed edges back: Left 0 and
    /// Right 4 with delta -3 end as Left 1 and Right 3.
    /// </summary>
    public static void Inflate(this ref TCoordRect rect, int delta)
    {
        rect.Left -= delta;
        rect.Bottom -= delta;
        rect.Right += delta;
        rect.Top += delta;
        rect.CorrectPoints();
    }

    /// <summary>
    /// True when sourceRect lies inside rect, edges included.
    /// </summary>
    public static bool IsRectOnOrIn(this TCoordRect rect, TCoordRect sourceRect)
    {
        return sourceRect.Left >= rect.Left
               && sourceRect.Bottom >= rect.Bottom
               && sourceRect.Right <= rect.Right
               && sourceRect.Top <= rect.Top;
    }

    public static void CorrectPoints(this ref TCoordRect rect)
    {
        if (rect.Top < rect.Bottom)
        {
            var t = rect.Top;
            rect.Top = rect.Bottom;
            rect.Bottom = t;
        }

        if (rect.Right < rect.Left)
        {
            var t = rect.Right;
            rect.Right = rect.Left;
            rect.Left = t;
        }
    }
}
