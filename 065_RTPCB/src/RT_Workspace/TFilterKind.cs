/*
 * Fifteen filter kinds, numbered 0 through 14 with no gaps, for all items, documents, projects,
 * workspaces, project sources of several kinds and ECO files, with constants bounding them.
 */
namespace RT_Workspace;

public enum TFilterKind
{
    eFilter_All = 0,
    eFilter_Documents = 1,
    eFilter_Projects = 2,
    eFilter_Workspaces = 3,
    eFilter_ProjectSource_PCB = 4,
    eFilter_ProjectSource_FPGA = 5,
    eFilter_ProjectSource_Core = 6,
    eFilter_ProjectSource_EMB = 7,
    eFilter_ProjectSource_ILB = 8,
    eFilter_ECOFiles = 9,
    eFilter_ProjectSource_SCR = 10,
    eFilter_ProjectSource_SystemDesign = 11,
    eFilter_ProjectSource_Harness = 12,
    eFilter_ProjectSource_HarnessDesign = 13,
    // Part 167's filter for multi-board assembly projects.
    fkMultiBoardAssembly = 14
}

/// <summary>
/// Last is the multi-board assembly filter (14), so a range check from First to Last accepts every
/// declared kind, including that appended one.
/// </summary>
public static class TFilterKindConsts
{
    public const TFilterKind First = TFilterKind.eFilter_All;
    public const TFilterKind Last = TFilterKind.fkMultiBoardAssembly;
}
