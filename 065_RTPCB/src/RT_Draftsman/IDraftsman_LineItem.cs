/*
 * Defines the COM interface for a line item: the shared item getters, plus start and end
 * coordinates. Each coordinate is read on its own, but each endpoint is written as an X and Y
 * pair.
 */
using System.Runtime.InteropServices;

namespace RT_Draftsman;

[ComVisible(true)]
[Guid("8E919014-211A-4E69-8576-6C34A9295BD9")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDraftsman_LineItem : IDraftsman_DocumentItem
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
    double GetState_StartX();
    double GetState_StartY();
    /// <summary>
    /// The start point can only be set as a pair, so moving one coordinate means reading the other
    /// one first and passing it back.
    /// </summary>
    void SetState_StartPoint(double argX, double argY);
    double GetState_EndX();
    double GetState_EndY();
    void SetState_EndPoint(double argX, double argY);

}
