using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// A board layer as the PCB helpers pass it around: the host's TV7_Layer, read through
    /// TV7_LayerWrapper, which holds the layer numbering rules.
    /// </summary>
    public partial class V7_Layer : V7_LayerBase, IV7_Layer
    {
        public V7_Layer()
            : base(default)
        {
        }

        public V7_Layer(TV7_Layer value)
            : base(value)
        {
        }

        public V7_Layer(TLayerPartition value)
            : base((TV7_LayerWrapper)value)
        {
        }

        /// <summary>
        /// The layer ID, set to make the layer of that ID.
        /// </summary>
        public new uint ID
        {
            get => Data.ID;
            set => Data.ID = value;
        }

        /// <summary>
        /// The layer of the newer numbering that stands for a layer of the older one.
        /// </summary>
        public V7_Layer(TV6_Layer value)
            : base(V6ToV7(value))
        {
        }

        public static implicit operator V7_Layer(TV7_Layer a) => new V7_Layer(a);

        public static implicit operator TV7_Layer(V7_Layer a) => a.Data;

        public bool IsDielectricLayer() => ((TV7_LayerWrapper)Data).IsDielectricLayer();

        public bool IsSolderMaskLayer() => ((TV7_LayerWrapper)Data).IsSolderMaskLayer();

        public bool IsElectricalLayer() => ((TV7_LayerWrapper)Data).IsElectricalLayer();

        public bool IsInternalPlaneLayer() => ((TV7_LayerWrapper)Data).IsInternalPlaneLayer();

        public bool IsBottomSideLayer() => ((TV7_LayerWrapper)Data).IsBottomSideLayer();

        public bool InElectricalLayers() => ((TV7_LayerWrapper)Data).InElectricalLayers();

        public bool IsMultiLayer() => ((TV7_LayerWrapper)Data).IsMultiLayer();

        public bool IsSignalLayer() => ((TV7_LayerWrapper)Data).IsSignalLayer();

        public bool IsOverlayLayer() => ((TV7_LayerWrapper)Data).IsOverlayLayer();

        public bool IsPasteMaskLayer() => ((TV7_LayerWrapper)Data).IsPasteMaskLayer();

        public bool IsMechanicalLayer() => ((TV7_LayerWrapper)Data).IsMechanicalLayer();

        /// <summary>
        /// The short name of the layer a layer constant stands for.
        /// </summary>
        public string LayerConstantToString(TLayerConstant value) => ((TV7_LayerWrapper)value).ToConciseString();

        /// <summary>
        /// The layer of the newer numbering that stands for a layer of the older one; an old layer
        /// the newer numbering does not know becomes NoLayer.
        /// </summary>
        public static TV7_Layer V6ToV7(TV6_Layer layer) => (TV7_LayerWrapper)layer;

        /// <summary>
        /// The name of the given layer built from the names the two functions give its partition and
        /// its family, as TV7_LayerWrapper.LayerToString builds it.
        /// </summary>
        public static string LayerToString(V7_Layer l, TLayerPartitionToStringFunction baseNames, TLayerConstantToStringFunction familyNames) => TV7_LayerWrapper.LayerToString(l.Data, baseNames, familyNames);

        /// <summary>
        /// The layer's short name, as TV7_LayerWrapper.ToConciseString gives it.
        /// </summary>
        public override string ToString() => ((TV7_LayerWrapper)Data).ToConciseString();
    }
}
