/*
 * Defines the COM interface for a region item: the shared item getters, plus a read-only list of
 * points, read as a count followed by per-index X and Y.
 */
using System.Runtime.InteropServices;

namespace RT_Draftsman;

[ComVisible(true)]
[Guid("29CC327E-2AAC-4457-9D3C-428517C15348")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDraftsman_RegionItem : IDraftsman_DocumentItem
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
    /// Use the count to bound argIndex for GetState_PointX and GetState_PointY.
    /// </summary>
    int GetState_PointsCount();
    double GetState_PointX(int argIndex);
    double GetState_PointY(int argIndex);

}
