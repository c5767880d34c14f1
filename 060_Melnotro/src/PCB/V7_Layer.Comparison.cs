using System.Linq;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// The layer tests TeldeZa's PCB comparison reads to class a layer.
    /// </summary>
    public partial class V7_Layer
    {
        private static readonly TV6_Layer[] NonEditableV6Layers =
        {
            TV6_Layer.eV6_DrillDrawing, TV6_Layer.eV6_ConnectLayer, TV6_Layer.eV6_BackGroundLayer,
            TV6_Layer.eV6_DRCErrorLayer, TV6_Layer.eV6_HighlightLayer, TV6_Layer.eV6_GridColor1,
            TV6_Layer.eV6_GridColor10, TV6_Layer.eV6_PadHoleLayer, TV6_Layer.eV6_ViaHoleLayer,
        };

        /// <summary>
        /// Whether objects can be placed on the layer: not a system layer (drill drawing,
        /// connections, background, DRC errors, highlight, grid colours, pad and via holes) nor a
        /// pad master plot.
        /// </summary>
        public bool IsEditable()
        {
            var partition = LayerPartition();
            if (partition == TLayerPartition.eV7_TopPadMasterPlot || partition == TLayerPartition.eV7_BottomPadMasterPlot)
                return false;
            return !NonEditableV6Layers.Contains(V7ToV6(Data));
        }
    }
}
