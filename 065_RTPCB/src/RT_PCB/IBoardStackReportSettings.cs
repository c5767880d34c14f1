/*
 * Declares two COM interfaces, one for board stack report settings and one for health-check issue
 * settings. The first exposes the report's unit and an ordered list of columns, each addressed by
 * index, with title, name and visibility. Columns can be added or moved one position at a time.
 * The second reads issue texts, command names and indexed categories, and runs the main or
 * additional command.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

[ComVisible(true), Guid("EF75648C-7D9E-4B87-9FC6-7E4D1F0D87F8"),
 InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IBoardStackReportSettings
{
    TUnit GetState_Units();

    void SetState_Units([In] TUnit argValue);

    int GetState_ColumnsCount();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ColumnTitle([In] int argIndex);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ColumnName([In] int argIndex);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_ColumnVisible([In] int argIndex);

    /// <summary>
    /// The index passed here, and to MoveUp and MoveDown, is a position in the same list counted by
    /// GetState_ColumnsCount. Moving a column changes the indexes of its neighbours.
    /// </summary>
    void SetState_ColumnVisible([In] int argIndex, [In][MarshalAs(UnmanagedType.I1)] bool argVisible);

    void SetState_NewColumn(
        [In][MarshalAs(UnmanagedType.BStr)] string argTitle, [In][MarshalAs(UnmanagedType.BStr)] string argName,
        [In][MarshalAs(UnmanagedType.I1)] bool argVisible);

    void SetState_MoveUp([In] int argIndex);

    void SetState_MoveDown([In] int argIndex);
}

[ComVisible(true), Guid("A79D0D5D-2569-430F-ACE1-0F57A5A9912B"),
 InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IHealthCheckIssuesSettings
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_IssuesDescription();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_IssuesNote();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_MainCommandName();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsAdditionalCommandAvailable();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_AdditionalCommandName();

    /// <summary>
    /// The categories are read as a count followed by indexed GetState_GetIssueCategory calls.
    /// </summary>
    int GetState_GetIssuesCategoriesCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IHealthCheckIssueCategory GetState_GetIssueCategory([In] int argIndex);

    void RunMainCommand();

    void RunAdditionalCommand();
}
