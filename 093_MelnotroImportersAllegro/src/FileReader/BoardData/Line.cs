/*
 * Straight line segment that passes all its values to BaseLine.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData;

public class Line : BaseLine
{
    public Line(Point lowerPoint, Point upperPoint, int lineWidth, uint tagData) : base(lowerPoint, upperPoint, lineWidth, tagData) { }
}
