/*
 * Keeps the layers of one SVG document, keyed both by numeric index and by that index's decimal
 * string, since written elements store their layer as a string. GetOrCreate is the only method
 * that adds layers and fills both dictionaries together, so the two lookups agree.
 */
using System.Collections;
using System.Collections.Generic;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg
{
    class SvgDocumentLayerSet : IEnumerable<SvgDocumentLayer>
    {
        private readonly Dictionary<uint, SvgDocumentLayer> layers = new Dictionary<uint, SvgDocumentLayer>();
        private readonly Dictionary<string, SvgDocumentLayer> layersStrKey = new Dictionary<string, SvgDocumentLayer>();
        private readonly SvgDocument document;

        public SvgDocumentLayerSet(SvgDocument document)
        {
            this.document = document;
        }

        public bool TryGet(uint layerIndex, out SvgDocumentLayer layer)
        {
            return layers.TryGetValue(layerIndex, out layer);
        }

        public bool TryGet(string layerIndex, out SvgDocumentLayer layer)
        {
            return layersStrKey.TryGetValue(layerIndex, out layer);
        }

        public SvgDocumentLayer GetOrCreate(uint layerIndex, bool stencilInverted)
        {
            SvgDocumentLayer layer;
            // An existing layer is returned unchanged, so a different stencilInverted on a later
            // call has no effect.
            if (layers.TryGetValue(layerIndex, out layer))
                return layer;

            layer = new SvgDocumentLayer(document, layerIndex, stencilInverted);
            layers.Add(layerIndex, layer);
            layersStrKey.Add(layerIndex.ToString(), layer);
            return layer;
        }

        public IEnumerator<SvgDocumentLayer> GetEnumerator()
        {
            return layers.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
