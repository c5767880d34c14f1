/*
 * Rectangle primitive that adds a rotation angle to its box. SymbolInstancesExporter rotates the
 * box by this angle when it bounds boundary areas.
 */
using System.Diagnostics;

namespace Melnotro.Importers.Allegro.FileReader.BoardData
{
    [DebuggerDisplay("{GetType().Name}: {LowerPoint}-{UpperPoint}")]
    public class BaseRect : GraphObjectBox
    {
        public BaseRect(Point lowerPoint, Point upperPoint, int angle, Text texts, uint tagData) : base(lowerPoint, upperPoint, texts, tagData)
        {
            Angle = angle;
        }

        public int Angle { get; }
    }
}
