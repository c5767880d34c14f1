using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// The layer stack module's (part 101) view of a board layer: the named board layers, signal and
    /// plane layers by number, the kind checks, the raw flags, and the integer form a stack file keeps.
    /// </summary>
    public partial class V7_Layer
    {
        public static V7_Layer NoLayer() => new V7_Layer(TLayerConstant.cNoLayer);

        public static V7_Layer TopLayer() => new V7_Layer(TLayerConstant.cTopLayer);

        public static V7_Layer BottomLayer() => new V7_Layer(TLayerConstant.cBottomLayer);

        public static V7_Layer TopOverlay() => new V7_Layer(TLayerConstant.cTopOverlay);

        public static V7_Layer BottomOverlay() => new V7_Layer(TLayerConstant.cBottomOverlay);

        public static V7_Layer TopPaste() => new V7_Layer(TLayerConstant.cTopPaste);

        public static V7_Layer BottomPaste() => new V7_Layer(TLayerConstant.cBottomPaste);

        public static V7_Layer TopSolder() => new V7_Layer(TLayerConstant.cTopSolder);

        public static V7_Layer BottomSolder() => new V7_Layer(TLayerConstant.cBottomSolder);

        public static V7_Layer SignalLayer(ulong index) => (TV7_Layer)TV7_LayerWrapper.SignalLayer(index);

        public static V7_Layer InternalPlaneLayer(ulong index) => (TV7_Layer)TV7_LayerWrapper.InternalPlaneLayer(index);

        public static V7_Layer MechanicalLayer(ulong index) => (TV7_Layer)TV7_LayerWrapper.MechanicalLayer(index);

        public static V7_Layer CreateFromIntegerForSave(int value) => (TV7_Layer)TV7_LayerWrapper.CreateFromInteger_ForSave(value);

        public int ToInteger_ForSave() => ((TV7_LayerWrapper)Data).ToInteger_ForSave();

        /// <summary>The kind code of the extended numbering (0 in the old one).</summary>
        public ushort Flags
        {
            get => Data.Flags;
            set => Data.Flags = value;
        }

        public bool InSignalLayers() => ((TV7_LayerWrapper)Data).InSignalLayers();

        public bool InInternalPlanes() => ((TV7_LayerWrapper)Data).InInternalPlanes();

        public bool InMechanicalLayers() => ((TV7_LayerWrapper)Data).InMechanicalLayers();

        public bool InDielectricLayers() => ((TV7_LayerWrapper)Data).InDielectricLayers();
    }

    /// <summary>
    /// The group of layers a board layer belongs to, as the layer stack module compares them.
    /// </summary>
    public enum LayerSpecimen : byte
    {
        None,
        Copper,
        InternalPlane,
        Mechanical,
        SolderMask,
        Overlay,
        PasteMask,
        Dielectric
    }
}
