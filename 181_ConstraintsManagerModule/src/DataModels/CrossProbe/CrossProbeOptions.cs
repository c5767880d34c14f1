using ConstraintsManager.Contracts.DataModels.CrossProbe;

namespace ConstraintsManager.Module.DataModels.CrossProbe;

/// <summary>
/// The cross-probe settings a repository hands out: zoom to and select the probed objects, and
/// one highlight mode at a time (BaseCrossProbeRepository sets them through this class).
/// </summary>
public class CrossProbeOptions : ICrossProbeOptions
{
    public bool ZoomSelected { get; set; }

    public bool SelectPrimitives { get; set; }

    public CrossProbeHighlightMode Mode { get; set; }

    public CrossProbeHighlightMode HighlightMode => Mode;

    public bool IsNormalOverlay => Mode == CrossProbeHighlightMode.Normal;

    public bool IsDimOverlay => Mode == CrossProbeHighlightMode.Dim;

    public bool IsMaskOverlay => Mode == CrossProbeHighlightMode.Mask;
}
