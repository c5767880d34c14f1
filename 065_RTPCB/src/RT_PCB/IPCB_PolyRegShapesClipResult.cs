/*
 * Returns a clip result as three IPCB_Shapes collections, each fetched by its own call: new
 * primitives, cutouts and inoperable primitives.
 */
using RT_PCB;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true), Guid("6DD25716-5D67-4768-B804-24CF12DBAE92")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PolyRegShapesClipResult
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Shapes GetNewPrims();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Shapes GetCutouts();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Shapes GetInoperablePrims();
    }
}
