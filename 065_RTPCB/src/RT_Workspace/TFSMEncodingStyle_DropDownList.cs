namespace RT_Workspace;

/// <summary>
/// FSM state encoding choices, indexed by list position, so order matters.
/// </summary>
public enum TFSMEncodingStyle_DropDownList
{
    eFMSDropDownList_OneHot = 0,
    eFMSDropDownList_Binary = 1,
    eFMSDropDownList_Gray = 2,
    // Part 167's default of a new project: an encoding the user defines.
    Encoding_UserDefined = 3
}

public static class TFSMEncodingStyle_DropDownListConsts
{
    public const TFSMEncodingStyle_DropDownList First = TFSMEncodingStyle_DropDownList.eFMSDropDownList_OneHot;
    public const TFSMEncodingStyle_DropDownList Last = TFSMEncodingStyle_DropDownList.Encoding_UserDefined;
}
