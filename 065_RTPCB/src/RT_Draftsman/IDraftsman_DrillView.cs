/*
 * Defines the COM interface for a board drill view: the shared id, type, location, title and size
 * getters, plus a view side and a quarter-turn rotation, each passed as a byte-sized enum.
 * Declaration order fixes the vtable slots.
 */
using System.Runtime.InteropServices;

namespace RT_Draftsman;

[ComVisible(true)]
[Guid("038807DE-031A-47AB-9358-167A8FE01158")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDraftsman_DrillView : IDraftsman_DocumentItem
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

}
