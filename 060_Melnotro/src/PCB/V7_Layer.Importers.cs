using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// The layer kinds, families, numbers and conversions the importers read from a V7_Layer, as
    /// TV7_LayerWrapper holds them.
    /// </summary>
    public partial class V7_Layer
    {
        public V7_Layer(TLayerConstant value)
            : base((TV7_LayerWrapper)value)
        {
        }

        public static V7_Layer MechanicalLayer(int index) => (TV7_Layer)TV7_LayerWrapper.MechanicalLayer((ulong)index);

        public static TV6_Layer V7ToV6(TV7_Layer layer) => (TV7_LayerWrapper)layer;

        public int Number() => ((TV7_LayerWrapper)Data).Number();

        public TLayerPartition LayerPartition() => ((TV7_LayerWrapper)Data).LayerPartition();

        public bool IsFamilyLayer() => ((TV7_LayerWrapper)Data).IsFamilyLayer();

        public bool IsAllLayerFamily() => ((TV7_LayerWrapper)Data).IsAllLayerFamily();

        public bool IsSignalLayerFamily() => ((TV7_LayerWrapper)Data).IsSignalLayerFamily();

        public bool IsInternalPlaneLayerFamily() => ((TV7_LayerWrapper)Data).IsInternalPlaneLayerFamily();

        public bool IsMechanicalLayerFamily() => ((TV7_LayerWrapper)Data).IsMechanicalLayerFamily();

        public bool IsElectricalLayerFamily() => ((TV7_LayerWrapper)Data).IsElectricalLayerFamily();

        public bool IsDielectricLayerFamily() => ((TV7_LayerWrapper)Data).IsDielectricLayerFamily();

        public bool IsMidLayerFamily() => ((TV7_LayerWrapper)Data).IsMidLayerFamily();

        public bool IsMidLayer() => ((TV7_LayerWrapper)Data).IsMidLayer();

        public bool IsCoverlayOutlineTopLayer() => ((TV7_LayerWrapper)Data).IsCoverlayOutlineTopLayer();

        public bool IsCoverlayOutlineBottomLayer() => ((TV7_LayerWrapper)Data).IsCoverlayOutlineBottomLayer();

        public int GetCoverlayOutlineSubstackIndex() => ((TV7_LayerWrapper)Data).GetCoverlayOutlineSubstackIndex();
    }
}
