/*
 * Immutable value for one step of a path: a move, a line or an arc to Location. The three
 * factories are the only way in, and non-arc nodes carry radius 0 and false flags. Transform maps
 * a node into another coordinate space and keeps its kind and arc flags.
 */
using System.Windows;
using Melnotro.GeometryMaker;

namespace Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.StreamGeometry;

public struct PathNodeInfo
{
    public static PathNodeInfo MoveTo(Point point)
    {
        return new PathNodeInfo(PathNodeKind.Move, point, 0, false, false);
    }

    public static PathNodeInfo LineTo(Point point)
    {
        return new PathNodeInfo(PathNodeKind.Line, point, 0, false, false);
    }

    public static PathNodeInfo ArcTo(Point end, double radius, bool largeArc, bool sweep)
    {
        return new PathNodeInfo(PathNodeKind.Arc, end, radius, largeArc, sweep);
    }

    private PathNodeInfo(PathNodeKind kind, Point location, double arcRadius, bool arcIsLarge, bool arcSweep)
    {
        Kind = kind;
        Location = location;
        ArcRadius = arcRadius;
        ArcIsLarge = arcIsLarge;
        ArcSweep = arcSweep;
    }

    /// <summary>
    /// The location goes through ApplyCoord, but the radius goes through ApplyZoom only, so the
    /// radius is scaled and never offset.
    /// </summary>
    public static PathNodeInfo Transform(PathNodeInfo source, IDrawTransform transform)
    {
        var kind = source.Kind;
        var location = transform.ApplyCoord(source.Location);
        var radius = transform.ApplyZoom(source.ArcRadius);
        var isLarge = source.ArcIsLarge;
        var sweep = source.ArcSweep;
        return new PathNodeInfo(kind, location, radius, isLarge, sweep);
    }

    public PathNodeKind Kind
    {
        get;
    }

    public Point Location
    {
        get;
    }

    public double ArcRadius
    {
        get;
    }

    public bool ArcIsLarge
    {
        get;
    }

    public bool ArcSweep
    {
        get;
    }
}
