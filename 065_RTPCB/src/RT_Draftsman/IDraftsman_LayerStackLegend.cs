/*
 * Defines the COM interface for a layer stack legend: the shared id, type, location, title and
 * size members, plus a read-only name of the source stack, returned as a BSTR.
 */
using System.Runtime.InteropServices;

namespace RT_Draftsman;

[ComVisible(true)]
[Guid("D846B14C-72F3-4797-9360-B19C4A00588F")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDraftsman_LayerStackLegend : IDraftsman_DocumentItem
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
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_SourceStackName();

}
