using RT_PCB;

namespace PCB
{
    /// <summary>
    /// The layer's system kinds (pad master plots, drill, connect, DRC, highlight, grid and hole
    /// layers) as the PCB dialogs (113) ask them, read from the host's layer wrapper.
    /// </summary>
    public partial class V7_Layer
    {
        public bool IsTopPadMasterPlot() => ((TV7_LayerWrapper)Data).IsTopPadMasterPlot();

        public bool IsBottomPadMasterPlot() => ((TV7_LayerWrapper)Data).IsBottomPadMasterPlot();

        public bool IsIgnoreLayer() => ((TV7_LayerWrapper)Data).IsIgnoreLayer();

        public bool IsConnectLayer() => ((TV7_LayerWrapper)Data).IsConnectLayer();

        public bool IsDRCErrorLayer() => ((TV7_LayerWrapper)Data).IsDRCErrorLayer();

        public bool IsHighlightLayer() => ((TV7_LayerWrapper)Data).IsHighlightLayer();

        public bool IsGridColor1() => ((TV7_LayerWrapper)Data).IsGridColor1();

        public bool IsGridColor10() => ((TV7_LayerWrapper)Data).IsGridColor10();

        public bool IsPadHoleLayer() => ((TV7_LayerWrapper)Data).IsPadHoleLayer();

        public bool IsViaHoleLayer() => ((TV7_LayerWrapper)Data).IsViaHoleLayer();

        public bool IsDrillLayer() => ((TV7_LayerWrapper)Data).IsDrillLayer();
    }
}
