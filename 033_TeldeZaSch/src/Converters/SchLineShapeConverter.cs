/*
 * Maps a line end shape to its member name without the eLineShape prefix, for example
 * eLineShapeSolidArrow becomes SolidArrow. The context is not used.
 */
using TeldeZa.Contracts;
using Rt_Schematic;

namespace TeldeZa.Sch.Converters
{
    internal class SchLineShapeConverter : IValueConverter<TLineShape>
    {
        string IValueConverter<TLineShape>.ToString(TLineShape value, IComparisonContext context)
        {
            // Unlisted values fall back to Enum.ToString: the full member name, or the number if
            // undefined.
            return value switch
            {
                TLineShape.eLineShapeNone => "None",
                TLineShape.eLineShapeArrow => "Arrow",
                TLineShape.eLineShapeSolidArrow => "SolidArrow",
                TLineShape.eLineShapeTail => "Tail",
                TLineShape.eLineShapeSolidTail => "SolidTail",
                TLineShape.eLineShapeCircle => "Circle",
                TLineShape.eLineShapeSquare => "Square",
                _ => value.ToString()
            };
        }
    }
}
