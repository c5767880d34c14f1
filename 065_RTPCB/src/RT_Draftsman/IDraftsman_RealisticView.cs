/*
 * Defines the COM interface for a realistic board view: the shared item getters, a view side, a
 * quarter-turn rotation and a variant name, all of which can be read and set. Enums travel as
 * bytes and the variant travels as a BSTR. Declaration order fixes the vtable layout.
 */
using System.Runtime.InteropServices;

namespace RT_Draftsman;

[ComVisible(true)]
[Guid("8B8EBB95-70BE-4F26-ACBD-7BDAC7FB4BE7")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDraftsman_RealisticView : IDraftsman_DocumentItem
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
    TOrthogonalRotation GetState_Rotation();
    void SetState_Rotation(TOrthogonalRotation argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Variant();
    void SetState_Variant([MarshalAs(UnmanagedType.BStr), In] string argValue);

}
