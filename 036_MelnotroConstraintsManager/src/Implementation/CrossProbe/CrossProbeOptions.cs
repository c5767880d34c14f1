using Melnotro.ConstraintsManager.Abstractions.Integrations.PcbIntegration;

namespace Melnotro.ConstraintsManager.Implementation.CrossProbe
{
    /// <summary>
    /// The cross-probe settings of a document view: zoom to and select the probed objects, and the
    /// highlight mode, one overlay at a time.
    /// </summary>
    public class CrossProbeOptions : ICrossProbeOptions
    {
        public bool SelectPrimitives { get; set; }
        public bool ZoomSelected { get; set; }
        public CrossProbeHighlightMode Mode { get; set; }
        public bool IsDimOverlay => Mode == CrossProbeHighlightMode.Dim;
        public bool IsMaskOverlay => Mode == CrossProbeHighlightMode.Mask;
        public bool IsNormalOverlay => Mode == CrossProbeHighlightMode.Normal;
    }
}
