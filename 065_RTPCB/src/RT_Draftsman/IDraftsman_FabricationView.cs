/*
 * Defines the COM interface for a board fabrication view: the shared item getters, a view side and
 * quarter-turn rotation that can be read and set, and a read-only layer name. Strings cross as
 * BSTRs, and the vtable order follows declaration order.
 */
using System.Runtime.InteropServices;

namespace RT_Draftsman;

[ComVisible(true)]
[Guid("0B036F67-EC4C-4961-8AF9-5AC24C20126C")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDraftsman_FabricationView : IDraftsman_DocumentItem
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
    string GetState_LayerName();

}
