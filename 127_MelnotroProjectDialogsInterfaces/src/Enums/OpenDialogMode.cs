namespace Melnotro.ProjectDialogs.Interfaces.Enums;

/// <summary>
/// Open opens the project; Choose only returns the selection.
/// </summary>
public enum OpenDialogMode
{
    Open,
    Choose,
    // Another version's names of opening.
    Normal = Open,
    OpenDesign = Open,
}
