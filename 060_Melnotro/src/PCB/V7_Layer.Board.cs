using Basic;
using RT_PCB;

namespace PCB
{
    /// <summary>
    /// The layer tests the board configuration panel (109) reads from a V7_Layer: the single system
    /// and mask layers by their constants, the misc and coverlay outline layers, the number within
    /// the family (N), and the coverlay outline layer of a substack.
    /// </summary>
    public partial class V7_Layer
    {
        /// <summary>
        /// Setting it keeps the kind (Flags) and puts the number in the low word (the layer stack
        /// module numbers dielectric layers this way).
        /// </summary>
        public int N
        {
            get => Number();
            set => Data.Ord = (Data.Ord & 0xFFFF0000u) | (ushort)value;
        }

        public bool IsMiscLayer() => ((TV7_LayerWrapper)Data).IsMiscLayer();

        public bool IsCoverlayOutlineLayer() => ((TV7_LayerWrapper)Data).IsCoverlayOutlineLayer();

        public bool IsTopLayer() => Is(TLayerConstant.cTopLayer);

        public bool IsBottomLayer() => Is(TLayerConstant.cBottomLayer);

        public bool IsTopOverlay() => Is(TLayerConstant.cTopOverlay);

        public bool IsBottomOverlay() => Is(TLayerConstant.cBottomOverlay);

        public bool IsTopPaste() => Is(TLayerConstant.cTopPaste);

        public bool IsBottomPaste() => Is(TLayerConstant.cBottomPaste);

        public bool IsTopSolder() => Is(TLayerConstant.cTopSolder);

        public bool IsBottomSolder() => Is(TLayerConstant.cBottomSolder);

        public bool IsKeepOutLayer() => Is(TLayerConstant.cKeepOutLayer);

        public bool IsDrillGuide() => Is(TLayerConstant.cDrillGuide);

        public bool IsDrillDrawing() => Is(TLayerConstant.cDrillDrawing);

        public bool IsBackGroundLayer() => Is(TLayerConstant.cBackGroundLayer);

        /// <summary>
        /// The coverlay outline layer of a substack (from 0): its mechanical index counts from the
        /// outline base, top before bottom, as TV7_LayerWrapper.GetCoverlayOutlineIndex reads it.
        /// </summary>
        public static V7_Layer CoverlayOutlineLayer(int substackIndex, bool top) =>
            MechanicalLayer(TV7_LayerWrapper.COVERLAY_OUTLINE_MECHANICAL_INDEX_BASE() + 2 * substackIndex + (top ? 0 : 1));

        private bool Is(TLayerConstant constant) => Data.ID == ((TV7_Layer)(TV7_LayerWrapper)constant).ID;
    }
}
