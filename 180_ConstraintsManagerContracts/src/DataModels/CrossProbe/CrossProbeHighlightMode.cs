namespace ConstraintsManager.Contracts.DataModels.CrossProbe;

/// <summary>
/// How the objects a cross probe finds are shown.
/// </summary>
public enum CrossProbeHighlightMode
{
    Normal,
    Dim,
    Mask
}
