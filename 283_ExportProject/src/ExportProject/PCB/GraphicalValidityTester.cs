/*
 * Static checks, one per exported DTO kind, decide whether an object carries any drawable content.
 * A true result means the object passes. Board, contour, layer, via and uni checks accept every
 * input. The other checks look at sizes, lengths or child collections.
 */
namespace ExportProject.PCB;

internal class GraphicalValidityTester
{
    public static bool TestArc(Dto.Arc arc)
    {
        // An arc needs both a nonzero radius and a nonzero line width. Either one at zero fails
        // the arc.
        return arc.Radius != 0 && arc.LineWidth != 0;
    }

    public static bool TestBoard(Dto.Board board)
    {
        return true;
    }

    public static bool TestComponent(Dto.Component component)
    {
        // A component passes if it has at least one arc, track or text. Pads, fills and other
        // children are not counted here.
        return component.Arcs.Count != 0 || component.Tracks.Count != 0 || component.Texts.Count != 0;
    }

    public static bool TestConnection(Dto.Connection connection)
    {
        // A connection passes only when its two endpoints differ in X or Y. A zero-length
        // connection fails.
        return connection.X1 != connection.X2 || connection.Y1 != connection.Y2;
    }

    public static bool TestContour(Dto.Contour contour)
    {
        return true;
    }

    public static bool TestFill(Dto.Fill fill)
    {
        // Either dimension being nonzero is enough. For example, Width 0 with Height 5 passes.
        return fill.Height != 0 || fill.Width != 0;
    }

    public static bool TestLayer(Dto.Layer layer)
    {
        return true;
    }

    public static bool TestNet(Dto.Net net)
    {
        return net.Arcs.Count != 0 || net.Tracks.Count != 0;
    }

    public static bool TestPad(Dto.Pad pad)
    {
        // Positive X and Y size together are enough. Any single positive mask expansion or hole
        // value is also enough. For example, SizeX 0, SizeY 0 and HoleSize 10 passes.
        return (pad.SizeX > 0 && pad.SizeY > 0) || pad.SolderMaskExpansion > 0 || pad.PasteMaskExpansion > 0 || pad.HoleLength > 0 ||
               pad.HoleSize > 0;
    }

    public static bool TestPolygon(Dto.Polygon polygon)
    {
        // A polygon needs both regions and points. A polygon with regions but no points fails.
        return polygon.Regions.Count != 0 && polygon.Points.Count != 0;
    }

    public static bool TestRegion(Dto.Region region)
    {
        return region.Contours.Count != 0;
    }

    public static bool TestText(Dto.Text text)
    {
        // Passes if any polygon has regions or the text has any unis. With an empty Polygons list,
        // TrueForAll returns true, so only the unis count.
        return !text.Polygons.TrueForAll(polygon => polygon.Regions.Count == 0) || text.Unis.Count != 0;
    }

    public static bool TestTrack(Dto.Track track)
    {
        // A track needs nonzero length and nonzero width. Endpoints (0,0) to (0,0) fail even with
        // a positive width.
        return (track.X1 != track.X2 || track.Y1 != track.Y2) && track.Width != 0;
    }

    public static bool TestVia(Dto.Via via)
    {
        return true;
    }

    public static bool TestUni(Dto.Graphite.Uni uni)
    {
        return true;
    }
}
