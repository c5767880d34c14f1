/*
 * Defines the COM interface for a wiring diagram view: the shared item getters, plus border and
 * auto-size flags that can be read and set as one-byte booleans. Declaration order fixes the
 * vtable slots, so keep members in place.
 */
using System.Runtime.InteropServices;

namespace RT_Draftsman;

[ComVisible(true)]
[Guid("0FB2FA25-4AC6-43FA-9427-7F303644F000")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDraftsman_WiringDiagramView : IDraftsman_DocumentItem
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
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_ShowBorder();
    void SetState_ShowBorder([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_AutoSize();
    void SetState_AutoSize([MarshalAs(UnmanagedType.I1)] bool argValue);

}
