/*
 * Builds SVG path data as text, one command at a time, through chainable calls that append to a
 * StringBuilder using the path extension helpers. IsEmpty is true until a command is added.
 * GetFormatted trims the text before it is written.
 */
using System.Text;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg;
using static Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg.SvgPathExtensions;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;

public class SvgPathGeometry
{
    public bool IsEmpty => pathText.Length == 0;

    private readonly StringBuilder pathText = new StringBuilder();

    public SvgPathGeometry MoveTo(Point point)
    {
        pathText.PathMove(point);
        return this;
    }

    public SvgPathGeometry LineTo(Point point)
    {
        pathText.PathLine(point);
        return this;
    }

    /// <summary>
    /// The sweep direction becomes the clockwise flag of the arc command.
    /// </summary>
    public SvgPathGeometry ArcTo(Point end, double radius, bool isLargeArc, SweepDirection direction)
    {
        pathText.PathArc(radius, isLargeArc, direction == SweepDirection.Clockwise, end);
        return this;
    }

    public string GetFormatted()
    {
        return pathText.ToString().Trim();
    }

    /// <summary>
    /// The other geometry's commands are added after this one's, with no separator added.
    /// </summary>
    public void Append(SvgPathGeometry other)
    {
        pathText.Append(other.pathText);
    }

    /// <summary>
    /// The copy gets its own builder, so later commands on either one do not affect the other.
    /// </summary>
    public SvgPathGeometry Clone()
    {
        var result = new SvgPathGeometry();
        result.pathText.Append(pathText);
        return result;
    }
}
