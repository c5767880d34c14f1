/*
 * Defines the COM interface for a table item: the shared item getters, plus a grid of text cells.
 * GetState_ColumnCount and GetState_RowCount give the grid size, and each cell is read or written
 * by an argX, argY pair.
 */
using System.Runtime.InteropServices;

namespace RT_Draftsman;

[ComVisible(true)]
[Guid("6302D461-1627-4BF5-95A1-59717B46250B")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDraftsman_TableItem : IDraftsman_DocumentItem
{
    int GetState_Id();
    TDrawingDocumentItemType GetState_ItemType();
    double GetState_XLocation();
    double GetState_YLocation();
    void SetState_Location(double argX, double argY);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Title();
    double GetState_XSize();
    double GetState_YSize();
    int GetState_ColumnCount();
    int GetState_RowCount();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_CellText(int argX, int argY);
    /// <summary>
    /// The new cell text is passed in as a BSTR only, and nothing comes back through argValue.
    /// </summary>
    void SetState_CellText(int argX, int argY, [MarshalAs(UnmanagedType.BStr), In] string argValue);

}
