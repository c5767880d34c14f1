/*
 * Appends SVG path-data commands to a StringBuilder and returns it, so calls chain as
 * PathMove(p).PathLine(q).PathClose(). Every command except Z ends with a space.
 */
using System.Text;
using System.Windows;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg;

public static class SvgPathExtensions
{
    public static StringBuilder PathMove(this StringBuilder path, Point point)
    {
        path.Append($"M{point.X.ToSvgString()} {point.Y.ToSvgString()} ");
        return path;
    }
    /// <summary>
    /// Both radii equal radius, rotation is 0, and the flags print as 1 or 0; radius 2, both flags
    /// true, end (5,0) gives "A2.0 2.0 0 1 1 5.0 .0 ".
    /// </summary>
    public static StringBuilder PathArc(this StringBuilder path, double radius, bool largeArc, bool sweep, Point end)
    {
        string rx = radius.ToSvgString();
        string ry = radius.ToSvgString();
        string endX = end.X.ToSvgString();
        string endY = end.Y.ToSvgString();
        path.Append($"A{rx} {ry} 0 {(largeArc ? '1' : '0')} {(sweep ? '1' : '0')} {endX} {endY} ");
        return path;
    }
    public static StringBuilder PathLine(this StringBuilder path, Point point)
    {
        path.Append($"L{point.X.ToSvgString()} {point.Y.ToSvgString()} ");
        return path;
    }
    public static StringBuilder PathClose(this StringBuilder path)
    {
        path.Append('Z');
        return path;
    }
}
