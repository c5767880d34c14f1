namespace ConstraintsManager.Contracts.DataModels.CrossProbe;

/// <summary>
/// The options of a cross probe to the board.
/// </summary>
public interface ICrossProbeOptions
{
    bool ZoomSelected { get; }
    bool SelectPrimitives { get; }
    CrossProbeHighlightMode HighlightMode { get; }
    bool IsNormalOverlay { get; }
    bool IsDimOverlay { get; }
    bool IsMaskOverlay { get; }
}
