/*
 * Defines the COM interface for a board region view: the shared id, type, location, title and size
 * getters, plus a quarter-turn rotation that can be read and set.
 */
using System.Runtime.InteropServices;

namespace RT_Draftsman;

[ComVisible(true)]
[Guid("00902606-4004-49D5-BB64-988919872ED2")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDraftsman_RegionView : IDraftsman_DocumentItem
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

}
