/*
 * Builds a solid-pattern FillStyle of one color, which SvgPrimitive writes as a direct fill.
 */
using System.Windows.Media;
using Melnotro.Designer.PcbDrawing.Contracts;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg
{
    static class SolidFill
    {
        public static FillStyle Of(Color color)
        {
            return new FillStyle { Color = color, Pattern = FillPattern.Solid };
        }
    }
}
