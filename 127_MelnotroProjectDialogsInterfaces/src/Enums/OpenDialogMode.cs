namespace Melnotro.ProjectDialogs.Interfaces.Enums;

/// <summary>
/// Open opens the project; Choose only returns the selection.
/// </summary>
public enum OpenDialogMode
{
    Open,
    Choose,
}
