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
    // Another version's kinds: a flexible board project, a folder of files.
    Flex,
    Filesystem,
    // Another version's names of the same kinds.
    Board = Pcb,
    PCB = Pcb,
    Unknown = OtherOrNone,
}
