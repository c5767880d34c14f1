/*
 * Holds a footprint's name, type, bounding corners and attached drawing, text, shape, library path
 * and STEP data. Every value except PlacedComponent and Next is fixed at construction. Footprints
 * chain into a singly linked list through Next.
 */
using Melnotro.Importers.Allegro.FileReader.Utils;

namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class Footprint : BaseObject, INext<Footprint>
{
    public Footprint(string name, FootprintType type, Point lowerPoint, Point upperPoint, DrawObject drawObjects, GraphObject graphObject, Text texts, Shape shape, string libraryPath, StepFile stepFile)
    {
        Name = name;
        Type = type;
        LowerPoint = lowerPoint;
        UpperPoint = upperPoint;
        DrawObjects = drawObjects;
        GraphObject = graphObject;
        Texts = texts;
        Shape = shape;
        LibraryPath = libraryPath;
        StepFile = stepFile;
    }

    public string Name { get; }

    public FootprintType Type { get; }

    public Point LowerPoint { get; }

    public Point UpperPoint { get; }

    public DrawObject DrawObjects { get; }

    public GraphObject GraphObject { get; }

    public Text Texts { get; }

    public Shape Shape { get; }

    /// <summary>
    /// Assigned after construction, so it is null until some caller links a placement.
    /// </summary>
    public PlacedComponent PlacedComponent { get; set; }

    public string LibraryPath { get; }

    public StepFile StepFile { get; }

    /// <summary>
    /// Null marks the end of the chain.
    /// </summary>
    public Footprint Next { get; set; }
}
