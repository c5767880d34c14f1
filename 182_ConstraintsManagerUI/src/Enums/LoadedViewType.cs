namespace ConstraintsManager.UI.Enums;

/// <summary>
/// The domain view that was loaded.
/// </summary>
public enum LoadedViewType
{
    All,
    ClearanceMatrix,
    Physical,
    Electrical,
}
