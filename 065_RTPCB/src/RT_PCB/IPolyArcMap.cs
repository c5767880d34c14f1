using Basic;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The IPolyArcMap converts a IPCB_PolygonalShapesWithHoles into a IPCB_CopperPolyArc. 
    /// The IPCB_PolygonalShapesWithHoles are those 
    /// returned from an acid trap check or the electrical spacing check. The reason the IPCB_PolygonalShapesWithHoles 
    /// cannot be used directly for DRC is that they are not suitable and a IPCB_CopperPolyArc is needed instead.
    /// </summary>
    [ComVisible(true), Guid("487F007D-EE7D-4DC0-91A8-8B25306E88F7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPolyArcMap //  : IUnknown 
    {
        /// <summary>
        /// Creates the IPC_CopperPolyArc which are used in DRC from the IPCB_PolygonalShapesWithHoles.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.Interface)] IPCB_CopperPolyArc GetPoly([In, MarshalAsAttribute(UnmanagedType.Interface)] IPCB_PolygonalShapesWithHoles argShape, TCoordPoint argUnTranslate, [In] double argUnRotate);
    }
}
