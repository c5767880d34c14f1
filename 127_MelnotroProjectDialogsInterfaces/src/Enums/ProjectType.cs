namespace Melnotro.ProjectDialogs.Interfaces.Enums;

/// <summary>
/// Project kinds the dialogs handle; OtherOrNone covers every other kind.
/// </summary>
public enum ProjectType
{
    Pcb,
    Multiboard,
    IntegratedLibrary,
    Script,
    Harness,
    OtherOrNone,
    SystemDesign,
}
