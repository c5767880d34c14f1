/*
 * Holds one layer's export state: index, stencil inversion, current drawing mode and a mask built
 * on demand. GetMaskWriter creates the mask under a document-unique id on its first call and
 * returns the same writer afterwards, ignoring later extents.
 */
using System.Windows;
using Melnotro.Designer.PcbDrawing.Importers.Implementation.TinySvg;

namespace Melnotro.Designer.PcbDrawing.Importers.Implementation.Svg
{
    class SvgDocumentLayer
    {
        static readonly System.Windows.Media.Color SvgMaskOpaqueColor = System.Windows.Media.Colors.White;
        static readonly System.Windows.Media.Color SvgMaskTransparentColor = System.Windows.Media.Colors.Black;

        readonly SvgDocument document;
        SvgDocumentWriter maskWriter;

        public uint LayerIndex { get; }
        public bool StencilInverted { get; }
        public SvgMask Mask { get; private set; }

        public SvgDocumentLayer(SvgDocument document, uint layerIndex, bool stencilInverted)
        {
            this.document = document;
            LayerIndex = layerIndex;
            StencilInverted = stencilInverted;
        }

        public SvgDocumentWriter GetMaskWriter(Rect drawingExtents)
        {
            if (Mask == null)
            {
                string maskId;
                document.IdDictionary.RegisterAndEnsureUnique($"layer{LayerIndex}mask", out maskId);

                Mask = new SvgMask(document, maskId);
                maskWriter = new SvgDocumentWriter(Mask);

                // A white rectangle over the extents, grown by their own size on each side (100×50
                // at the origin becomes -100,-50,300,150), shows the whole layer; the black
                // override then makes every cut-out hide its area. Inflate changes only the local
                // copy.
                if (StencilInverted)
                {
                    drawingExtents.Inflate(drawingExtents.Size);
                    maskWriter.WriteRectangle(drawingExtents, null, SolidFill.Of(SvgMaskOpaqueColor), null);
                    maskWriter.OverridingColor = SvgMaskTransparentColor;
                }
            }

            return maskWriter;
        }

        public SvgDrawingMode CurrentDrawingMode { get; set; }
    }
}
