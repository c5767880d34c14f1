/*
 * Placed instance of a component: location, angle, mirror flag, rotation mode, reference
 * designator, attached graphics and tag data. Footprint, NetPin and Next are set after
 * construction, so they are null until assigned.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class PlacedComponent : BaseObject, INext<PlacedComponent>
{
    public PlacedComponent(Point location, int angle, bool mirrored, int rotationMode, RefDes refId, DrawObject drawObject, Text textObject, GraphObject graphObject, GraphObject shapeObject, uint tagData)
    {
        Location = location;
        Angle = angle;
        Mirrored = mirrored;
        RotationMode = rotationMode;
        DrawObject = drawObject;
        // The refId argument becomes RefDes.
        RefDes = refId;
        TextObject = textObject;
        GraphObject = graphObject;
        ShapeObject = shapeObject;
        TagData = tagData;
    }

    /// <summary>
    /// Pairs with Footprint.PlacedComponent, which is likewise set afterwards.
    /// </summary>
    public Footprint Footprint { get; set; }

    public Point Location { get; }

    public int Angle { get; }

    public bool Mirrored { get; }

    public int RotationMode { get; }

    public RefDes RefDes { get; }

    public DrawObject DrawObject { get; }

    public Text TextObject { get; }

    public GraphObject GraphObject { get; }

    public GraphObject ShapeObject { get; }

    public uint TagData { get; }

    public PlacedComponent Next { get; set; }

    public NetPin NetPin { get; set; }
}
