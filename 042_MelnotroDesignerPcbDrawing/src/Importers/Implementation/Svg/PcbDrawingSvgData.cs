/*
 * Tags the SVG element being written with a layer index data attribute, returning the writer for
 * chaining.
 */
namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg
{
    static class PcbDrawingSvgData
    {
        public const string LayerIndexDataKey = "layerIndex";

        public static SvgWriter WriteLayer(this SvgWriter writer, string layer)
        {
            writer.WriteAttributeData(LayerIndexDataKey, layer);
            return writer;
        }
    }
}
