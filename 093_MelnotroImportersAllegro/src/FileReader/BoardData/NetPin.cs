/*
 * Pin on a net, carrying its bounds, reference designator, pin number, placed pin, text and tag
 * data. Parent, PlacedComponent, Next and Connections are assigned after construction, so each is
 * null until then.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class NetPin : BaseTagObject, INext<NetPin>, IConnectionDestination
{
    public NetPin(Point lowerPoint, Point upperPoint, RefDes refId, PinNumber pinNumber, PlacedPin placedPin, Text text, uint tagData) : base(tagData)
    {
        LowerPoint = lowerPoint;
        UpperPoint = upperPoint;
        RefDes = refId;
        PinNumber = pinNumber;
        PlacedPin = placedPin;
        Text = text;
    }

    /// <summary>
    /// Back-reference to the owning link, set by whoever builds the net.
    /// </summary>
    public NetObjectLink Parent { get; set; }

    public Point LowerPoint { get; }

    public Point UpperPoint { get; }

    public RefDes RefDes { get; }

    public PinNumber PinNumber { get; }

    public PlacedPin PlacedPin { get; }

    public PlacedComponent PlacedComponent { get; set; }

    public Text Text { get; }
    public NetPin Next { get; set; }
    public IConnection Connections { get; set; }

    /// <summary>
    /// Has the same effect as assigning the Connections property.
    /// </summary>
    public void SetConnections(IConnection connections)
    {
        Connections = connections;
    }
}
