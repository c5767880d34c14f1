/*
 * Placed via: location, angle, padstack, bounds, owning component and untyped linked objects. It
 * is a connection destination whose Connections are assigned after construction.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class PlacedVia : BaseTagObject, IConnectionDestination
{
    public PlacedVia(Point location, int angle, List<object> linkedObjects, PlacedComponent placedComponent, PadStack padStack, Point lowerPoint, Point upperPoint, uint tagData) : base(tagData)
    {
        Location = location;
        Angle = angle;
        LinkedObjects = linkedObjects;
        PlacedComponent = placedComponent;
        PadStack = padStack;
        LowerPoint = lowerPoint;
        UpperPoint = upperPoint;
    }

    public Point Location { get; }

    public int Angle { get; }

    /// <summary>
    /// Elements are typed as object, so readers must check the actual type of each.
    /// </summary>
    public List<object> LinkedObjects { get; }

    public PlacedComponent PlacedComponent { get; }

    public PadStack PadStack { get; }

    public Point LowerPoint { get; }

    public Point UpperPoint { get; }
    public IConnection Connections { get; set; }

    /// <summary>
    /// Has the same effect as assigning the Connections property.
    /// </summary>
    public void SetConnections(IConnection connections)
    {
        Connections = connections;
    }
}
