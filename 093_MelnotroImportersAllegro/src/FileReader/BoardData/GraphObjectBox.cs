/*
 * Graphic object that adds a bounding box given by LowerPoint and UpperPoint.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class GraphObjectBox : GraphObject
{
    public GraphObjectBox(Point lowerPoint, Point upperPoint, Text texts, uint tagData) : base(texts, tagData)
    {
        LowerPoint = lowerPoint;
        UpperPoint = upperPoint;
    }

    public Point LowerPoint { get; }

    public Point UpperPoint { get; }
}
