/*
 * Declares an IUnknown-based COM interface that edits a region shape as an indexed list of
 * IPCB_ShapeEdge objects. Add and Insert create an edge from a TPCB_ShapeEdgeType and return it as
 * an interface pointer, and UpdateContourFromShape takes a one-byte flag about existing holes.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

[ComVisible(true)]
[Guid("ABDD7F91-0577-49C8-93C1-721B39DCED1E")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_RegionShape2
{
    /* IRegionShape2 Derived Readonly Properties */
    int GetState_EdgeCount();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_ShapeEdge GetState_Edge(int argI);

    /* IRegionShape2 Methods */
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_ShapeEdge Add(
        [In] TPCB_ShapeEdgeType argType);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_ShapeEdge Insert(
        int argIndex, [In] TPCB_ShapeEdgeType argType);
    void Delete(int argIndex);
    void ClearEdges();

    /* IRegionShape2 Extra Methods */
    void UpdateContourFromShape([MarshalAs(UnmanagedType.I1)] bool argConserveExistingHoles);
}
