/*
 * Defines the COM interface for a drill table item on a drawing: its id, item type, position,
 * title and size, plus four flags that choose which holes the table lists (pads, vias, plated,
 * non-plated). The interface is IUnknown-based, so its vtable slots follow declaration order, and
 * members must not be reordered.
 */
using System.Runtime.InteropServices;

namespace RT_Draftsman;

[ComVisible(true)]
[Guid("2DF97EAE-4D61-4A1F-8307-5EFD879B9267")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDraftsman_DrillTable : IDraftsman_DocumentItem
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
    /// Each flag is marshalled as a single byte (UnmanagedType.I1), not the default COM boolean, so
    /// both sides must agree on a one-byte boolean.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_ShowPads();
    void SetState_ShowPads([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_ShowVias();
    void SetState_ShowVias([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_ShowPlated();
    void SetState_ShowPlated([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_ShowNonPlated();
    void SetState_ShowNonPlated([MarshalAs(UnmanagedType.I1)] bool argValue);

}
