/*
 * Defines the COM interface for a section view: the shared item getters, a quarter-turn rotation
 * that can be read and set, and a read-only integer source view id, the same type that GetState_Id
 * returns.
 */
using System.Runtime.InteropServices;

namespace RT_Draftsman;

[ComVisible(true)]
[Guid("CCDF91B4-BA86-44AA-BEE3-A6AFF711F534")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDraftsman_SectionView : IDraftsman_DocumentItem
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
    TOrthogonalRotation GetState_Rotation();
    void SetState_Rotation(TOrthogonalRotation argValue);
    int GetState_SourceViewId();

}
