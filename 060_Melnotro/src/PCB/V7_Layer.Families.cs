using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// The layer families the design reuse helpers (046) filter iterators by, read from the
    /// host's layer wrapper.
    /// </summary>
    public partial class V7_Layer
    {
        public static V7_Layer AllLayers() => (TV7_Layer)TV7_LayerWrapper.AllLayers();

        public static V7_Layer ElectricalLayerFamily() => (TV7_Layer)TV7_LayerWrapper.ElectricalLayerFamily();
    }
}
