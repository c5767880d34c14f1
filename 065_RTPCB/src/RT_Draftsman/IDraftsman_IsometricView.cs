/*
 * Defines the COM interface for an isometric board view: the shared item getters, a settable view
 * side, a variant name string, and two flags for showing holes and items with no BOM. Booleans are
 * one byte (I1) and strings are BSTRs.
 */
using System.Runtime.InteropServices;

namespace RT_Draftsman;

[ComVisible(true)]
[Guid("851BFF90-EE69-4D56-84D8-6F6921DBB30A")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDraftsman_IsometricView : IDraftsman_DocumentItem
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
    TBoardViewSide GetState_ViewSide();
    void SetState_ViewSide(TBoardViewSide argSide);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Variant();
    /// <summary>
    /// The In attribute marshals the BSTR into the callee only. Nothing is copied back into the
    /// caller's string.
    /// </summary>
    void SetState_Variant([MarshalAs(UnmanagedType.BStr), In] string argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_DisplayHoles();
    void SetState_DisplayHoles([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_ShowNoBom();
    void SetState_ShowNoBom([MarshalAs(UnmanagedType.I1)] bool argValue);

}
