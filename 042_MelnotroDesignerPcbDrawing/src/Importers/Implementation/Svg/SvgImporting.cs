/*
 * Defines the SVG importing enums: drawing mode (regular or stencil cutout) and line cap style.
 */
using System.ComponentModel.Composition;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg
{
    internal enum SvgDrawingMode
    { 
        Regular,
        StencilCutout
    }
    
    public enum SvgLineCapStyle
    { 
        Butt,
        Round,
        Square
    }
}
