namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

/// <summary>
/// Whether a logical document is being loaded from its file or is loaded.
/// </summary>
public enum DocumentState
{
    Loaded,
    Loading,
}
