/*
 * Declares the IUnknown COM contract for an indexed set of polygonal shapes, where one index
 * selects both a shape and its hole flag.
 */
using Basic;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("7189F1F8-876C-47B1-8378-8C378574F6DA")]
    public interface IPCB_PolygonalShapesWithHoles
    {
        int GetState_ShapeCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PolygonalShape GetState_Shape(int argI);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShapeIsHole(int argI);
    }
}
