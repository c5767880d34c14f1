/*
 * Defines the COM interface for a layout drawing view: the shared item getters, plus border and
 * auto-size flags that can be read and set. Its member list matches IDraftsman_WiringDiagramView,
 * but it has its own GUID.
 */
using System.Runtime.InteropServices;

namespace RT_Draftsman;

[ComVisible(true)]
[Guid("26D8C153-FAC6-42A6-A194-44B8DA4CFF87")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDraftsman_LayoutDrawingView : IDraftsman_DocumentItem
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
    /// <summary>
    /// Both flags travel as one-byte booleans (I1), in getters and setters alike.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_ShowBorder();
    void SetState_ShowBorder([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_AutoSize();
    void SetState_AutoSize([MarshalAs(UnmanagedType.I1)] bool argValue);

}
