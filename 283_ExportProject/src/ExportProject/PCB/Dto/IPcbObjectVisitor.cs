/*
 * Double-dispatch contract with one Visit overload per exported board type. C# picks the overload
 * from the argument's compile-time type, so each new object type needs its own overload here and
 * in every implementer.
 */
namespace ExportProject.PCB.Dto;

/// <summary>
/// Visits each kind of exported board object.
/// </summary>
public interface IPcbObjectVisitor
{
    void Visit(Board board);
    void Visit(Component component);
    void Visit(Connection connection);
    void Visit(Contour contour);
    void Visit(Pad pad);
    void Visit(PcbDocument pcbDocument);
    void Visit(Point2d point2d);
    void Visit(Polygon polygon);
    void Visit(Region region);
    void Visit(Text text);
    void Visit(Via via);
    void Visit(Track track);
    void Visit(Arc arc);
    void Visit(Fill fill);
    void Visit(Net net);
    void Visit(Layer layer);
}
