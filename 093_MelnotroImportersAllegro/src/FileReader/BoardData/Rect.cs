/*
 * Rectangle that passes its corners, angle, text and tag data to BaseRect.
 */
using System.Diagnostics;

namespace Melnotro.Importers.Allegro.FileReader.BoardData;

[DebuggerDisplay("{LowerPoint}-{UpperPoint}")]
public class Rect : BaseRect
{
    public Rect(Point lowerPoint, Point upperPoint, int angle, Text texts, uint tagData) : base(lowerPoint, upperPoint, angle, texts, tagData)
    {
    }
}
