/*
 * Line primitive that passes its box and tag to GraphObjectBox without text and adds only a width,
 * which SymbolInstancesExporter uses to widen the box.
 */
namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    public class BaseLine : GraphObjectBox
    {
        public BaseLine(Point lowerPoint, Point upperPoint, int lineWidth, uint tagData) : base(lowerPoint, upperPoint, null, tagData)
        {
            LineWidth = lineWidth;
        }

        public int LineWidth { get; }
    }
}
