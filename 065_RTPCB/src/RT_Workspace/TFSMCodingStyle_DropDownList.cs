namespace RT_Workspace;

/// <summary>
/// FSM coding style as the number of processes, where index 0 means one process. Values map to list
/// positions.
/// </summary>
public enum TFSMCodingStyle_DropDownList
{
    eFMSDropDownList_OneProcess = 0,
    eFMSDropDownList_TwoProcesses = 1,
    eFMSDropDownList_ThreeProcesses = 2,
    // Part 167's default of a new project: a style the user defines.
    Coding_UserDefined = 3
}

public static class TFSMCodingStyle_DropDownListConsts
{
    public const TFSMCodingStyle_DropDownList First = TFSMCodingStyle_DropDownList.eFMSDropDownList_OneProcess;
    public const TFSMCodingStyle_DropDownList Last = TFSMCodingStyle_DropDownList.Coding_UserDefined;
}
