namespace Melnotro.ProjectDialogs.Interfaces.Enums;

/// <summary>
/// Result of a task dialog; button values follow the order of the option list.
/// </summary>
public enum TaskDialogResult
{
    trUnknown,
    trCancel,
    trButton1,
    trButton2,
    trButton3,
    trButton4,
    trButton5,
    trButton6,
    trButton7,
    trButton8,
    trButton9,
    trButton10,
    // Another version's name of the first option (open in the web).
    OpenInAIf = trButton1
}
