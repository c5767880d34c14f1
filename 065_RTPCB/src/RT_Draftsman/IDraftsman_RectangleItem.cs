/*
 * Defines the COM interface for a rectangle item: the shared location and XSize/YSize getters,
 * plus separate Width and Height getters. Both dimensions are set together through SetState_Size.
 */
using System.Runtime.InteropServices;

namespace RT_Draftsman;

[ComVisible(true)]
[Guid("D2F6890C-1717-4CEF-85EE-D7188DA7B477")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDraftsman_RectangleItem : IDraftsman_DocumentItem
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
    double GetState_Width();
    double GetState_Height();
    void SetState_Size(double argWidth, double argHeight);

}
